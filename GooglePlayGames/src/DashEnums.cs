/// <summary>
/// Enums shared by the menus: the panels the panel manager can go to, and the on/off state of a
/// toggle (EnabledOn and EnabledOff are the same two values under the names some screens use),
/// and a racer's place in a race.
/// </summary>
public static class DashEnums
{
	public enum PanelName
	{
		MainMenu,
		MissionsHUD,
		AchievementsHUD
	}

	public enum Toggle
	{
		On,
		Off,
		EnabledOn = On,
		EnabledOff = Off
	}

	public enum RacePosition
	{
		First
	}
}
