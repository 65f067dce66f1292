/// <summary>
/// The attributes a character's upgrades raise.
/// </summary>
public enum CharacterAttributeType
{
	BastDistanceTraced,
	BastSpeed,
	BastCoins
}
