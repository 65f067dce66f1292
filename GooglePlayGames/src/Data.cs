using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// Game data as the race reads it: assets loaded from Resources and handed to a callback, lists
/// read from XML, and the values of the race in progress (InGame).
/// </summary>
public static class Data
{
	/// <summary>
	/// The values of the race in progress.
	/// </summary>
	public static class InGame
	{
		public static bool EnergyAvailable;
		public static int LifeCrystals;
		public static bool ContinueUsed;
		public static int EnergyRaceBonus;
	}

	/// <summary>
	/// The race's mission counts; no mission counts velocibots in this build.
	/// </summary>
	public static class MissionProgress
	{
		public static int BiggestJump;

		public static void ResetVelociBotCount()
		{
		}
	}

	/// <summary>
	/// The rewards processed so far.
	/// </summary>
	public static class ProcessedRewards
	{
		public static int Rewards;
	}

	public static int GetSavedInt(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	/// <summary>
	/// Adds to a balance: CASH is the coins, GEMS the life crystals, IMPULSE the energy. The source
	/// only names where the change came from.
	/// </summary>
	public static void ChangeCurrency(StoreConstants.Currency currency, int amount, StoreConstants.SinkSource source)
	{
		switch (currency)
		{
		case StoreConstants.Currency.CASH:
			DashApplication.SetCoins(DashApplication.GetCoins() + amount);
			break;
		case StoreConstants.Currency.GEMS:
			DashApplication.SetLifeCrystals(DashApplication.GetLifeCrystals() + amount);
			break;
		case StoreConstants.Currency.IMPULSE:
			G.user.currentEnergy += amount;
			break;
		}
	}

	/// <summary>
	/// The vault is the player's saved progress.
	/// </summary>
	public static PlayerInfo RetrieveVault()
	{
		return G.user;
	}

	public static void SaveVault()
	{
		PersistentDataManager.Save();
	}

	public static string GetCurrentRider()
	{
		return RetrieveVault().CurrentRiderId;
	}

	/// <summary>
	/// The score of the run.
	/// </summary>
	public static int GetTotalScore()
	{
		return RunInfo.score;
	}

	/// <summary>
	/// What every score report sends: the run's score and the rider it was made with.
	/// </summary>
	public static Dictionary<string, object> BasePostToBackEndKeys()
	{
		Dictionary<string, object> keys = new Dictionary<string, object>();
		keys["score"] = GetTotalScore();
		keys["rider"] = GetCurrentRider();
		return keys;
	}

	/// <summary>
	/// Saves the reported score on the distance leaderboard under the player's name; the friends'
	/// rankings read the same leaderboard, so including them asks for nothing more.
	/// </summary>
	public static void ReportPostToBackend(Dictionary<string, object> keys, bool includeFriends)
	{
		string user = UserDetails.GetUserName();
		LeaderboardManager.self.SaveUserScore(App42Service.GetInstance().GetLeaderboardIdForType(ServerAPI.LEADERBOARD_DISTANCE), user, user, false, System.Convert.ToDouble(keys["score"]));
	}

	/// <summary>
	/// The glider part a glider is made from; this build's data maps none, so null.
	/// </summary>
	public static string GetGliderPartForGlider(string gliderId)
	{
		return null;
	}

	public static void AddGlider(string gliderId)
	{
		G.user.ownedCharactersArray[DashApplication.gameData.Gliders[gliderId].characterId] = PersistentDataManager.TRUE;
	}

	public static void Load(string name, Action<UnityEngine.Object> loaded)
	{
		loaded(Resources.Load(name));
	}

	/// <summary>
	/// Loads a text asset by its file path under Resources; the extension is dropped, as Resources
	/// names carry none.
	/// </summary>
	public static void LoadFromResources(string path, Action<TextAsset> loaded)
	{
		loaded(Resources.Load<TextAsset>(Path.ChangeExtension(path, null)));
	}

	/// <summary>
	/// Reads a list from XML: each element under the root is one item, and each element inside it
	/// sets the public field of that name (a list is written comma-separated). The root's
	/// attributes fogDensity, forceStartIndex and forceStartIndices (comma-separated) set those
	/// values where present, for example:
	/// &lt;ZoneList fogDensity="0.2"&gt;&lt;Zone&gt;&lt;zoneName&gt;Start&lt;/zoneName&gt;&lt;/Zone&gt;&lt;/ZoneList&gt;
	/// </summary>
	public static List<T> LoadListFromString<T>(string text, ref float fogDensity, ref int forceStartIndex, ref List<int> forceStartIndices) where T : new()
	{
		XElement root = XDocument.Parse(text).Root;
		if (root.Attribute("fogDensity") != null)
			fogDensity = (float)ReadValue(typeof(float), root.Attribute("fogDensity").Value);
		if (root.Attribute("forceStartIndex") != null)
			forceStartIndex = (int)ReadValue(typeof(int), root.Attribute("forceStartIndex").Value);
		if (root.Attribute("forceStartIndices") != null)
			forceStartIndices = (List<int>)ReadValue(typeof(List<int>), root.Attribute("forceStartIndices").Value);

		List<T> items = new List<T>();
		foreach (XElement element in root.Elements())
		{
			T item = new T();
			foreach (XElement field in element.Elements())
			{
				FieldInfo info = typeof(T).GetField(field.Name.LocalName);
				info.SetValue(item, ReadValue(info.FieldType, field.Value));
			}
			items.Add(item);
		}
		return items;
	}

	private static object ReadValue(Type type, string value)
	{
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			IList list = (IList)Activator.CreateInstance(type);
			foreach (string part in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				list.Add(ReadValue(type.GetGenericArguments()[0], part.Trim()));
			return list;
		}
		if (type.IsEnum)
			return Enum.Parse(type, value);
		return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}
}
