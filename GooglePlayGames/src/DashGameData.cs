using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// The game's static data on gliders, riders, starting abilities and tracks, read from the
/// game_data text asset. Gliders and riders are keyed by name, tracks by id.
/// </summary>
public class DashGameData
{
	public const string GAME_DATA_ASSETNAME = "game_data";

	public Dictionary<string, CharacterDefinition> Gliders;
	public Dictionary<string, CharacterDefinition> Riders;
	public Dictionary<string, TrackDefinition> trackDictionary = new Dictionary<string, TrackDefinition>();
	private string[] ownedAbilities;

	public DashGameData()
	{
		JSONNode data = JSON.Parse(Resources.Load<TextAsset>(GAME_DATA_ASSETNAME).text);
		Dictionary<string, GliderDefinition> gliders = null;
		Dictionary<string, RiderDefinition> riders = null;
		data["gliders"].ToDictionary(ref gliders);
		data["riders"].ToDictionary(ref riders);
		Gliders = gliders.ToDictionary(pair => pair.Key, pair => (CharacterDefinition)pair.Value);
		Riders = riders.ToDictionary(pair => pair.Key, pair => (CharacterDefinition)pair.Value);
		ownedAbilities = data["ownedAbilities"].AsArray.linqList.Select(ability => ability.Value).ToArray();
		foreach (KeyValuePair<string, JSONNode> track in data["tracks"].AsObject)
		{
			TrackDefinition definition = new TrackDefinition();
			definition.id = track.Key;
			definition.items = track.Value["items"].AsArray.linqList.Select(item => item.Value).ToArray();
			trackDictionary[track.Key] = definition;
		}
	}

	/// <summary>
	/// The abilities every player owns from the first run.
	/// </summary>
	public string[] GetOwnedAbilities()
	{
		return ownedAbilities;
	}
}
