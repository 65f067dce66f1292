/// <summary>
/// The game save's library, reached through _Instance.
/// </summary>
public class DataLibrary
{
	public static readonly DataLibrary _Instance = new DataLibrary();

	/// <summary>
	/// Posted when an achievement becomes claimable, with its mission progress under the key.
	/// </summary>
	public const string EVENT_CLAIMABLE_BADGE = "claimableBadge";
	public const string EVENT_CLAIMABLE_BADGE_KEY = "claimableMission";

	public readonly GameSave gameSave = new GameSave();

	/// <summary>
	/// True while an achievement waits to be claimed.
	/// </summary>
	public bool CheckIsMissionClaimed()
	{
		return PlayerInfo.Instance.claimableAchievements != null && PlayerInfo.Instance.claimableAchievements.Count > 0;
	}

	/// <summary>
	/// Saves the game once a mission has changed, as after a skip.
	/// </summary>
	public void UpdateMission(MissionManager<GeneralMissionManager>.MissionProgress mission)
	{
		PersistentDataManager.Save();
	}

	/// <summary>
	/// The selected character's level and experience, kept as the player's in the save.
	/// </summary>
	public int CharacterLevel
	{
		get { return PlayerInfo.Instance.playerLevel; }
	}

	public int CurrentCharacterXp
	{
		get { return PlayerInfo.Instance.playerExp; }
	}

	public int CharacterExpNeededForNextLevel
	{
		get { return (CharacterLevel + 1) * ExpManager.EXPERIENCE_PER_LEVEL; }
	}
}
