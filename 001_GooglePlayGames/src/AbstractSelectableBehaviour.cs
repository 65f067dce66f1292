using UnityEngine;

/// <summary>
/// Base of the parts of a menu that can be selected.
/// </summary>
public abstract class AbstractSelectableBehaviour : MonoBehaviour
{
	public bool Selected;
}
