/// <summary>
/// The game server's names and ids: the leaderboards, how many users a ranking shows, the social
/// id keys, and how player, user and character ids map onto each other. The server keeps a user
/// under the player's id, and a character under its own id, so those maps give the id back.
/// </summary>
public static class ServerAPI
{
	public const string LEADERBOARD_DISTANCE = "distance";
	public const string LEADERBOARD_ID_PRIMARY = "primary";
	public const int TOP_RANKINGS_USER_COUNT = 20;
	public const int AROUND_ME_USER_COUNT = 10;
	public const string SOCIAL_ID_FACEBOOK = "facebook";
	public const string CHAR_ID_NONE = "";

	public static string GetUserIDFromSocialID(string socialId)
	{
		return socialId;
	}

	public static string GetPlayerIDFromUserID(string userId)
	{
		return userId;
	}

	public static string GetUniqueCharacterFromID(string characterId)
	{
		return characterId;
	}

	public static string GetUniqueCharacterIDFromID(string characterId)
	{
		return characterId;
	}
}
