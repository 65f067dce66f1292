using UnityEngine;

/// <summary>
/// Creates the game's objects from Resources.
/// </summary>
public static class F_ObjectUtils
{
	/// <summary>
	/// A copy of the Resources prefab at path, put under the parent.
	/// </summary>
	public static GameObject CreateRallaniaObject(string path, GameObject parent)
	{
		GameObject created = (GameObject)Object.Instantiate(Resources.Load(path));
		created.transform.parent = parent.transform;
		return created;
	}
}
