/// <summary>
/// The tickets window; GuiManager.TicketScreenActive is set while it is open.
/// </summary>
public class TicketsGOPopup : PopUpGOAbstract
{
	public override void CreatePopUpWindow(params object[] parameters)
	{
		GuiManager.TicketScreenActive = true;
	}

	protected override void OnDestroy()
	{
		GuiManager.TicketScreenActive = false;
		base.OnDestroy();
	}
}
