/// <summary>
/// The loading screen put over the game while a purchase or a connection is waited for. Nothing
/// is drawn in this build, so it keeps only whether it is up and whether it shows connecting.
/// </summary>
public class LoadScreenController : SingletonManager<LoadScreenController>
{
	public bool IsShowing { get; private set; }

	public bool IsConnecting { get; private set; }

	public void PopupLoadingScreen(string messageKey, string titleKey, bool connecting)
	{
		IsShowing = true;
		IsConnecting = connecting;
	}

	public void UnpopLoadingScreen()
	{
		IsShowing = false;
	}

	public void SetConnecting(bool connecting)
	{
		IsConnecting = connecting;
	}
}
