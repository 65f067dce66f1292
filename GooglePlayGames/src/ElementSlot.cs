/// <summary>
/// The slot that holds one ability's uses. Its top level is the ability's level plus one, which
/// is also the number of uses it holds when full.
/// </summary>
public class ElementSlot
{
	private readonly string skillName;
	public int skillAmount;

	public ElementSlot(string skillName)
	{
		this.skillName = skillName;
	}

	public int GetMaxSlotLevel()
	{
		return SkillUpgrades.instance.GetLevel(skillName) + 1;
	}
}
