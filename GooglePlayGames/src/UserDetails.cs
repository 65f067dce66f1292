/// <summary>
/// The signed-in player's details: the name the leaderboards know them by.
/// </summary>
public static class UserDetails
{
	public static string GetUserName()
	{
		return PlayerInfo.Instance.username;
	}
}
