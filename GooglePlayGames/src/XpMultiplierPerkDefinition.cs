/// <summary>
/// A perk that multiplies the experience earned.
/// </summary>
public class XpMultiplierPerkDefinition : PerkDefinition
{
}
