/// <summary>
/// The lobby the player returns to between races, from which the special event screen is
/// entered.
/// </summary>
public class MainLobby
{
	public const string SPECIAL_EVENT_SCREEN = "SpecialEvents";

	public static readonly MainLobby Instance = new MainLobby();

	public void EnterSpecialEventScreen()
	{
		F_PanelManager.Instance.OpenPanel(SPECIAL_EVENT_SCREEN);
	}
}
