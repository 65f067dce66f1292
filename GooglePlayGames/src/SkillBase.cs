/// <summary>
/// The skills of the game: the abilities and the charged power-ups.
/// </summary>
public static class SkillBase
{
	public static readonly Skill SPD_DefenderShield = new Skill("ability_defender", 3);
	public static readonly Skill SPD_AttackerSpike = new Skill(ClassAbilityData.ATTACKER, 3);
	public static readonly Skill SPD_Magnet = new Skill(PowerUpUpgrades.POWERUP_MAGNET_STRING, 3);

	public static Skill[] AllSkills()
	{
		return new Skill[] { SPD_DefenderShield, SPD_AttackerSpike };
	}

	public static Skill[] AllChargedPowerups()
	{
		return new Skill[] { SPD_Magnet };
	}
}
