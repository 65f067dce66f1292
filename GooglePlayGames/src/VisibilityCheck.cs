/*
 * Switches parent on when this renderer is seen by any camera, and off when it is seen by none.
 */
using UnityEngine;

public class VisibilityCheck : BaseMonoBehaviour
{
	public GameObject parent;
	
	private void OnBecameVisible() {
		parent.SetActive(true);
	}
	
	private void OnBecameInvisible() {
		parent.SetActive(false);
	}
}
