using UnityEngine;

/// <summary>
/// Base of the parts of a menu that can be selected.
/// </summary>
public class AbstractSelectableBehaviour : MonoBehaviour
{
	public bool Selected;
}
