using UnityEngine;

/// <summary>
/// Makes a window from its prefab under Resources/UI, named after its class, without opening it;
/// the caller fills it in and opens it.
/// </summary>
public static class ComponentSpawner
{
	private const string PREFAB_PATH = "UI/";

	public static T Create<T>() where T : Component
	{
		return (T)Object.Instantiate(Resources.Load(PREFAB_PATH + typeof(T).Name, typeof(T)));
	}
}
