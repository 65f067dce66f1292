/// <summary>
/// A perk that multiplies the cash earned.
/// </summary>
public class CashMultiplierPerkDefinition : PerkDefinition
{
}
