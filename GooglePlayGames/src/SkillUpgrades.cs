using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level of each skill, kept in PlayerPrefs, and the slots that hold the abilities' uses.
/// Charged power-ups fill a bar instead of a slot.
/// </summary>
public class SkillUpgrades
{
	public static readonly SkillUpgrades instance = new SkillUpgrades();

	private readonly Dictionary<string, ElementSlot> elementSlots = new Dictionary<string, ElementSlot>();

	public int GetMaxLevel(Skill skill)
	{
		return skill.maxLevel;
	}

	public int GetLevel(string skillName)
	{
		return PlayerPrefs.GetInt("SkillUpgrades." + skillName, 0);
	}

	public void SetLevel(string skillName, int level)
	{
		PlayerPrefs.SetInt("SkillUpgrades." + skillName, level);
	}

	/// <summary>
	/// True for a charged power-up, whose uses fill a bar rather than a slot.
	/// </summary>
	public bool GetSkillInWithBar(string skillName)
	{
		foreach (Skill skill in SkillBase.AllChargedPowerups())
		{
			if (skill.skillName == skillName)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The slot of an ability, made empty the first time it is asked for.
	/// </summary>
	public ElementSlot GetElementSlot(string skillName)
	{
		ElementSlot slot;
		if (!elementSlots.TryGetValue(skillName, out slot))
		{
			slot = new ElementSlot(skillName);
			elementSlots[skillName] = slot;
		}
		return slot;
	}
}
