using UnityEngine;

/// <summary>
/// Finds the game's objects.
/// </summary>
public static class F_GameObjectUtil
{
	public static GameObject FindInScene(string name)
	{
		return GameObject.Find(name);
	}
}
