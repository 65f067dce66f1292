using UnityEngine;

/// <summary>
/// Hierarchy helpers called on a GameObject.
/// </summary>
public static class GameObjectExtensions
{
	/// <summary>
	/// The object's place among its parent's children, from 0; a root object is at 0.
	/// </summary>
	public static int GetChildIndex(this GameObject gameObject)
	{
		Transform parent = gameObject.transform.parent;
		if (parent == null)
		{
			return 0;
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			if (parent.GetChild(i) == gameObject.transform)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// A copy of the template put under the parent, keeping its local position, rotation and
	/// scale.
	/// </summary>
	public static GameObject InstantiateAndReparentTo(this GameObject template, GameObject parent)
	{
		return Object.Instantiate(template, parent.transform);
	}

	/// <summary>
	/// Follows the names down the hierarchy: the first descendant with the first name, then its
	/// first descendant with the next name, and so on; null when one is missing.
	/// </summary>
	public static GameObject GetDescendant(this GameObject gameObject, params string[] names)
	{
		Transform current = gameObject.transform;
		foreach (string name in names)
		{
			Transform found = null;
			foreach (Transform descendant in current.GetComponentsInChildren<Transform>(true))
			{
				if (descendant != current && descendant.name == name)
				{
					found = descendant;
					break;
				}
			}
			if (found == null)
			{
				return null;
			}
			current = found;
		}
		return current.gameObject;
	}
}
