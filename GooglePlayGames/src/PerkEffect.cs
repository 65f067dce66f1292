/// <summary>
/// What a perk does; the perk list groups perks by it.
/// </summary>
public enum PerkEffect
{
	Coin
}
