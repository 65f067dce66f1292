/// <summary>
/// Where a perk comes from: a character's attribute, a consumable or a glider.
/// </summary>
public enum PerkAccumulationType
{
	Attribute,
	Consumable,
	Glider
}
