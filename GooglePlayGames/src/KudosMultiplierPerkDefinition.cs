/// <summary>
/// A perk that multiplies the kudos earned.
/// </summary>
public class KudosMultiplierPerkDefinition : PerkDefinition
{
}
