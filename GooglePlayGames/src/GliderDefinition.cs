/// <summary>
/// A glider: its art asset and how many levels it can be upgraded to.
/// </summary>
public class GliderDefinition : CharacterDefinition
{
	public string Asset;
	public int levels;
}
