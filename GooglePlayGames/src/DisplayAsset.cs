using UnityEngine;

/// <summary>
/// Finds the screens' panels and the objects in them.
/// </summary>
public class DisplayAsset
{
	public static readonly DisplayAsset Instance = new DisplayAsset();

	/// <summary>
	/// The screen's panel, or null when it is not in the scene.
	/// </summary>
	public T FindPanel<T>(ScreenID screen) where T : Component
	{
		return Object.FindObjectOfType(typeof(T)) as T;
	}

	/// <summary>
	/// The component T on the screen's object of that name, or null.
	/// </summary>
	public T FindObjectInScreen<T>(ScreenID screen, string objectName) where T : Component
	{
		GameObject found = GameObject.Find(objectName);
		return found != null ? found.GetComponent<T>() : null;
	}
}
