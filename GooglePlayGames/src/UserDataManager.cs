/// <summary>
/// Reaches the user's data: UserData is the PlayerInfo PersistentDataManager loaded.
/// </summary>
public class UserDataManager
{
	public static readonly UserDataManager Instance = new UserDataManager();

	public PlayerInfo UserData
	{
		get { return PlayerInfo.Instance; }
	}
}
