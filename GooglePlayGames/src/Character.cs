using System.Collections.Generic;

/// <summary>
/// A rider as bundles and story rewards name it: its alias key and whether the player has bought
/// it. The game's characters are kept in one list, which this build's data leaves empty.
/// </summary>
public class Character
{
	private static readonly List<Character> all = new List<Character>();

	public string aliasKey;
	public bool isPurchased;

	public static Character[] GetAllCharacters()
	{
		return all.ToArray();
	}

	public static Character FindByKey(string aliasKey)
	{
		return all.Find(character => character.aliasKey == aliasKey);
	}
}
