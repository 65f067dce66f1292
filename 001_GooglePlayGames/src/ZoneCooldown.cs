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
	}
	
	public static void AddCooldown(string _name, int _amount) {
	}
	
	public static void AdvanceCooldown() {
	}
}
