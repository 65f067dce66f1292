/// <summary>
/// The player's sign-in session: asking to log in for a feature opens the Facebook login.
/// </summary>
public class Session
{
	/// <summary>
	/// The features a login is asked for.
	/// </summary>
	public enum Feature
	{
		GLIDERPARTS
	}

	private static readonly Session instance = new Session();

	public static Session singleton
	{
		get { return instance; }
	}

	public void ShowLoginDialogWithFeature(Feature feature)
	{
		FacebookManager.Instance.Login();
	}
}
