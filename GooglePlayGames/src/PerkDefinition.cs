/// <summary>
/// A perk bought or earned with equipment or a boost: the multiplier it applies. Its subclasses
/// say what the multiplier raises.
/// </summary>
public class PerkDefinition
{
	public float PerkMultiplier;
}
