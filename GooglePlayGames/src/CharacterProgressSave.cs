using System.Collections.Generic;

/// <summary>
/// The part of the game save under cse.characters: a count for each character by name, such as
/// the lives it has left.
/// </summary>
public class CharacterProgressSave
{
	private readonly Dictionary<string, int> progressCounts = new Dictionary<string, int>();

	/// <summary>
	/// 0 for a character with no count yet.
	/// </summary>
	public int GetProgressCount(string characterName)
	{
		int count;
		progressCounts.TryGetValue(characterName, out count);
		return count;
	}
}
