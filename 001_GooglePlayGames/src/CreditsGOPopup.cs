/// <summary>
/// Credits screen.
/// </summary>
public class CreditsGOPopup : PopUpGOAbstract, F_EventListener
{
	public CreditsGOPopup()
	{
	}
	
	protected override void ExitPanel(string[] parameters)
	{
	}
}
