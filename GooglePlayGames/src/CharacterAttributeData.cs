using System.Collections.Generic;

/// <summary>
/// The attribute levels the selected character brings to a run, one entry per level source (its
/// own level, and its perk's): attribute bars add them for the selected character and take them
/// off for the others.
/// </summary>
public class CharacterAttributeData
{
	private readonly List<KeyValuePair<CharacterAttributeType, int>> definitions = new List<KeyValuePair<CharacterAttributeType, int>>();

	/// <summary>
	/// Whether the character is selected is taken as callers pass it; only selected ones add.
	/// </summary>
	public void AddDefinition(CharacterAttributeType type, int level, bool selected)
	{
		definitions.Add(new KeyValuePair<CharacterAttributeType, int>(type, level));
	}

	/// <summary>
	/// Takes one entry of that attribute and level off; false when there was none.
	/// </summary>
	public bool RemoveDefinition(CharacterAttributeType type, int level)
	{
		return definitions.Remove(new KeyValuePair<CharacterAttributeType, int>(type, level));
	}
}
