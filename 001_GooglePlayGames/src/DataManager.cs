using UnityEngine;

/// <summary>
/// Keeps the save's records as strings in PlayerPrefs, one record a key.
/// </summary>
public static class DataManager
{
	public static void SaveData(string key, string data)
	{
		PlayerPrefs.SetString(key, data);
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static object GetDataByKey(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void RemoveKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}
}
