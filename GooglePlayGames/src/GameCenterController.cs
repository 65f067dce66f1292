/// <summary>
/// The player's Game Center session. Game Center is on iOS only, so off iOS there is no
/// controller: Instance stays null.
/// </summary>
public class GameCenterController
{
	public static GameCenterController Instance;

	private bool authenticated;

	public bool IsAuthenticated()
	{
		return authenticated;
	}

	public void Login()
	{
		authenticated = true;
	}

	public void Logout()
	{
		authenticated = false;
	}
}
