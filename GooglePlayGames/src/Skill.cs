/// <summary>
/// An ability or charged power-up the player can level up: its name (the shop's ability id) and
/// its top level.
/// </summary>
public class Skill
{
	public readonly string skillName;
	public readonly int maxLevel;

	public Skill(string skillName, int maxLevel)
	{
		this.skillName = skillName;
		this.maxLevel = maxLevel;
	}
}
