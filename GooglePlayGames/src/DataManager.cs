using UnityEngine;

/// <summary>
/// Keeps the save's records as strings in PlayerPrefs, one record a key; its instance holds the
/// player playing now.
/// </summary>
public class DataManager
{
	public static readonly DataManager instance = new DataManager();
	public Player currentPlayer = new Player();

	/// <summary>
	/// The save's change events under the names the currency summary uses; an energy change
	/// carries the energy under ENERGY_CHANGED_CALLER_KEY.
	/// </summary>
	public const string CURRENCY_CHANGED = PurchasableItemsManager.CURRENCY_CHANGE;
	public const string ENERGY_CHANGED = EnergyManager.ENERGY_CHANGED;
	public const string ENERGY_SHOW_LOSS = EnergyManager.ENERGY_SHOW_LOSS;
	public const string ENERGY_CHANGED_CALLER_KEY = "energy";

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
