using UnityEngine;

/// <summary>
/// Hierarchy helpers called on a Transform.
/// </summary>
public static class TransformExtensions
{
	/// <summary>
	/// Destroys every child object, at the end of the frame as Destroy does.
	/// </summary>
	public static void DestroyChildren(this Transform transform)
	{
		foreach (Transform child in transform)
		{
			Object.Destroy(child.gameObject);
		}
	}
}
