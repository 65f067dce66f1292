/// <summary>
/// The boss taking damage: the event sent on a hit, carrying the hit count under BOSS_DAMAGE_COUNTER.
/// </summary>
public static class BossDamage
{
	public const string BOSS_DAMAGE = "bossDamage";
	public const string BOSS_DAMAGE_COUNTER = "bossDamageCounter";
}
