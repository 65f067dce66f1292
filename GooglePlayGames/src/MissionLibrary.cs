/// <summary>
/// The game's missions as the menus reach them: the game's mission manager.
/// </summary>
public class MissionLibrary
{
	public static readonly MissionLibrary _Instance = new MissionLibrary();

	public GeneralMissionManager gameMissionManager
	{
		get { return GeneralMissionManager.Instance; }
	}
}
