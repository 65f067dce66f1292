/// <summary>
/// The kind of a mission reward, which decides the icon and text of its button.
/// </summary>
public enum RewardTypeIdentifier
{
	EXP,
	COINS,
	LIFE_CRYSTALS,
	ENERGY,
	MYSTERY_BOX,
	GLIDER_PART,
	UNLOCK_CHARACTER,
	MAX_RIDER,
	COSTUME,
	ABILITY
}
