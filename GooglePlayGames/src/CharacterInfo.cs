using System.Collections.Generic;

/// <summary>
/// A character as the bundle popup shows it: its glider sprite, its team's character names and
/// the levels of its abilities. Plain fields, mapped from the carousel items asset by name.
/// </summary>
public class CharacterInfo
{
	/// <summary>
	/// One ability of the character and the level it has.
	/// </summary>
	public class CharacterAbilityInfo
	{
		public int Level;
	}

	public string id;
	public string gliderSpriteId;
	public Dictionary<string, string> teamCharacterNames;
	public CharacterAbilityInfo[] AbilityInfos;
}
