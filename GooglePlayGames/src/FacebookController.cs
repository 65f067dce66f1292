/// <summary>
/// The player's Facebook session. The player is not signed in until the game logs in, so the
/// session is not valid and holds no access token; a reset closes any session.
/// </summary>
public class FacebookController
{
	/// <summary>
	/// Sent when the player has logged in to Facebook.
	/// </summary>
	public const string LOGGED_IN = "facebookLoggedIn";

	public static readonly FacebookController Instance = new FacebookController();

	public bool LoggedIn;

	public string FBAccessToken = "";

	public static FacebookController Get()
	{
		return Instance;
	}

	public bool IsSessionValid()
	{
		return LoggedIn;
	}

	/// <summary>
	/// Tells the listeners of LOGGED_IN that the session is valid.
	/// </summary>
	public void FBSessionValid()
	{
		F_Event.DispatchEvent(LOGGED_IN);
	}

	public void FBReset()
	{
		LoggedIn = false;
		FBAccessToken = "";
	}
}
