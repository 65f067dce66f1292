using UnityEngine;

/// <summary>
/// Panel name lists for each game state. The pause, summary and ability states also show the stat
/// panel.
/// </summary>
public class SPD_StateManager : F_StateManager
{
	/// <summary>
	/// Null until it is assigned elsewhere.
	/// </summary>
	public static string[] RaceState = null;		// changes between Race & MechRace states
	
	public const string GARAGE_MENU = "GarageMenu";	// leave default in panel manager unless a character is selected
	public static string[] PausedState = { "Panel_Pause_Upgrades", "Panel_Stat_Annie" };
    public static string[] GameplaySummaryState = { "Panel_Gameplay_Summary_Upgrades", "Panel_Stat_Annie" };
	public static string[] HighScoreState = { "Panel_High_Score" };
    public static string[] ShopState = { "Panel_Shop_Upgrades" };
    public static string[] EquipAbilitiesState = { "Panel_Ability_Upgrades", "Panel_Stat_Annie" };
	
	public static bool inProfileScreen = false;
}
