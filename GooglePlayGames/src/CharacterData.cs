using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The riders (ATHLETE, the team) or the gliders: their definitions by id (the game data's riders
/// or gliders), the one selected and the rentals granted. The selection and rentals are kept in
/// PlayerPrefs under the type's name.
/// </summary>
public class CharacterData
{
	/// <summary>
	/// Rider and Glider are the same two values under the names some screens use.
	/// </summary>
	public enum CharacterType
	{
		ATHLETE,
		GLIDER,
		Rider = ATHLETE,
		Glider = GLIDER
	}

	private readonly string saveKey;
	private readonly Dictionary<string, CharacterDefinition> definitions;

	public string CharacterID;

	public CharacterData(CharacterType type)
	{
		saveKey = "CharacterData." + type;
		definitions = type == CharacterType.ATHLETE ? DashApplication.gameData.Riders : DashApplication.gameData.Gliders;
		CharacterID = PlayerPrefs.GetString(saveKey + ".selected", "");
	}

	/// <summary>
	/// The definition with this id, or null when there is none.
	/// </summary>
	public CharacterDefinition GetByID(string id)
	{
		CharacterDefinition definition;
		definitions.TryGetValue(id, out definition);
		return definition;
	}

	public RiderDefinition GetRiderByID(string id)
	{
		return GetByID(id) as RiderDefinition;
	}

	public CharacterDefinition CurrentCharacter()
	{
		return GetByID(CharacterID);
	}

	public void SelectCharacter(string id)
	{
		CharacterID = id;
	}

	public void GiveRental(string id, int rentals)
	{
		string key = saveKey + ".rentals." + id;
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + rentals);
	}

	/// <summary>
	/// Writes the selection and rentals out.
	/// </summary>
	public void SaveAsync()
	{
		PlayerPrefs.SetString(saveKey + ".selected", CharacterID);
		PlayerPrefs.Save();
	}
}
