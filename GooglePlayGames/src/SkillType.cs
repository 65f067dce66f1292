/// <summary>
/// A racer's starting stats, in the order of RacerInit.stats.
/// </summary>
public enum SkillType
{
	Armor,
	AttackCharge
}
