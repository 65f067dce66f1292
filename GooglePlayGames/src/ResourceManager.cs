using UnityEngine;

/// <summary>
/// Loads assets from the Resources folders by path, and instantiates them.
/// </summary>
public static class ResourceManager
{
	public static Object Load(string path)
	{
		return Resources.Load(path);
	}

	public static Object Instantiate(string path, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(Load(path), position, rotation);
	}
}
