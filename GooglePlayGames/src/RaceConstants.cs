/// <summary>
/// What a gate recharged: the slot ability, the active ability, or all of them.
/// </summary>
public static class RaceConstants
{
	public const string RECHARGED_SLOT_ABILITY = "rechargedSlotAbility";
	public const string RECHARGED_ACTIVE_ABILITY = "rechargedActiveAbility";
	public const string RECHARGED_ALL = "rechargedAll";
}
