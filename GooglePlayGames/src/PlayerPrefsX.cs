using UnityEngine;

/// <summary>
/// PlayerPrefs for values it has no type for: a bool is kept as the int 1 or 0.
/// </summary>
public static class PlayerPrefsX
{
	public const string STATIC_DATA_LOADED_SUCESSFULLY = "staticDataLoadedSuccessfully";

	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
