/// <summary>
/// One attribute of one character and the top level it can be upgraded to.
/// </summary>
public class CharacterAttributeDefinition
{
	public int characterId;
	public CharacterAttributeType characterAttributeType;
	public int maxLevel;
}
