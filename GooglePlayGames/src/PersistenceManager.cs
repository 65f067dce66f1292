using UnityEngine;

/// <summary>
/// Signs values kept in PlayerPrefs; the key is the app's identifier.
/// </summary>
public static class PersistenceManager
{
	public static string GetSigningKey()
	{
		return Application.bundleIdentifier;
	}
}
