/// <summary>
/// The game session kept with the game's server, and the Facebook access token it is sent with.
/// </summary>
public partial class GameSessionManager
{
	public static readonly GameSessionManager Instance = new GameSessionManager();

	private string facebookAccessToken;

	public void SetFacebookAccessToken(string token)
	{
		facebookAccessToken = token;
	}

	/// <summary>
	/// Takes the Facebook session's current token for the game session.
	/// </summary>
	public void UpdateFacebookToken()
	{
		SetFacebookAccessToken(FacebookController.Instance.FBAccessToken);
	}
}
