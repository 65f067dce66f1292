global using PlayerProfileManager = ProfileManager;

/// <summary>
/// The player's profile manager; the active profile is the PlayerInfo PersistentDataManager loaded.
/// </summary>
public class ProfileManager : SingletonManager<ProfileManager>
{
	public PlayerInfo ActiveProfile
	{
		get { return PlayerInfo.Instance; }
	}
}
