using System;
using System.Collections.Generic;

public class ZoneCooldown
{
	/// <summary>
	/// Shared by every ZoneCooldown and starts null, so any reader has to allow for null.
	/// </summary>
	private static List<ZoneCooldown> cooldowns = null;
	
	private string cooldownName;
	
	public ZoneCooldown(DateTime _cooldownTime, string _name) {
		cooldownName = _name;
	}
	
	public static void AddCooldown(string _name, int _amount) {
		// One entry a step of cooldown.
		if (cooldowns == null)
			cooldowns = new List<ZoneCooldown>();
		for (int i = 0; i < _amount; i++)
			cooldowns.Add(new ZoneCooldown(DateTime.Now, _name));
	}
	
	public static void AdvanceCooldown() {
		// Each zone on cooldown comes one step closer to being used again.
		if (cooldowns == null)
			return;
		List<string> advanced = new List<string>();
		foreach (ZoneCooldown cooldown in cooldowns.ToArray()) {
			if (!advanced.Contains(cooldown.cooldownName)) {
				advanced.Add(cooldown.cooldownName);
				cooldowns.Remove(cooldown);
			}
		}
	}
}
