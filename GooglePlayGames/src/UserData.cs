using System.Collections.Generic;

/// <summary>
/// What the leaderboards keep of a ranked user: their name, their current character, and their
/// ids on the social networks by network.
/// </summary>
public class UserData
{
	public string UserName;
	public string CurrentCharacter = "";
	public Dictionary<string, string> SocialIdMap = new Dictionary<string, string>();
}
