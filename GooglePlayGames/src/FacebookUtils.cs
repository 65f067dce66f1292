/// <summary>
/// The world drum's Facebook state: whether the player is to be asked to connect to Facebook
/// (set once the first sector is finished). LOGGED_IN_FROM_ME is sent when the player logs in.
/// </summary>
public class FacebookUtils
{
	public const string LOGGED_IN_FROM_ME = "loggedInFromMe";

	public static readonly FacebookUtils Instance = new FacebookUtils();

	public bool ReadyToPromptFacebook;

	public void SetReadyToPromptFacebook()
	{
		ReadyToPromptFacebook = true;
	}
}
