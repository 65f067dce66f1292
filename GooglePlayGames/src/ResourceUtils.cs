using UnityEngine;

/// <summary>
/// Loads assets from Resources.
/// </summary>
public static class ResourceUtils
{
	public static T Load<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}

	public static Object Load(string path)
	{
		return Resources.Load(path);
	}
}
