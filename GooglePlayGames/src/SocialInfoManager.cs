/// <summary>
/// What the social networks told of the player: their Facebook details.
/// </summary>
public class SocialInfoManager
{
	private static readonly SocialInfoManager instance = new SocialInfoManager();

	public FacebookInfo FacebookInfo = new FacebookInfo();

	public static SocialInfoManager GetInstance()
	{
		return instance;
	}
}
