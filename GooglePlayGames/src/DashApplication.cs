using UnityEngine;

/// <summary>
/// The game's entry points to its static data and to the player's save: gameData and
/// characterUpgradeData are read once, and saveData is the PlayerInfo that PersistentDataManager
/// loaded.
/// </summary>
public static class DashApplication
{
	public static readonly DashGameData gameData = new DashGameData();
	public static readonly CharacterUpgradeData characterUpgradeData = new CharacterUpgradeData();
	public static readonly CharacterAttributeData characterAttributeData = new CharacterAttributeData();

	public static PlayerInfo saveData
	{
		get { return PlayerInfo.Instance; }
	}

	/// <summary>
	/// True once a player record has been stored.
	/// </summary>
	public static bool HasSavedBefore()
	{
		return DataManager.HasKey("player");
	}

	public static string GetSceneName()
	{
		return Application.loadedLevelName;
	}

	public static int GetCoins()
	{
		return saveData.coinBalance;
	}

	public static void SetCoins(int coins)
	{
		saveData.coinBalance = coins;
	}

	public static int GetLifeCrystals()
	{
		return saveData.lifeCrystalBalance;
	}

	public static void SetLifeCrystals(int lifeCrystals)
	{
		saveData.lifeCrystalBalance = lifeCrystals;
	}

	/// <summary>
	/// The top upgrade level of the character at that index of the upgrade lists.
	/// </summary>
	public static int GetMaxCharacterUpgradeLevel(int characterId)
	{
		return characterUpgradeData.glider[characterId].definitions.Length - 1;
	}

	public static void SaveData()
	{
		PersistentDataManager.Save();
	}
}
