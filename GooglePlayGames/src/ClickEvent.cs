/// <summary>
/// A click on a menu item, sent on F_Event under the name "ClickEvent" with what was clicked in
/// panelName (a perk's effect, a mission reward). The panel it happened on and the last two values
/// are taken as callers pass them; no listener reads them.
/// </summary>
public class ClickEvent : EventParamsInfo
{
	public object panelName;

	public ClickEvent(object panelName, F_Panel activePanel, object data = null, bool selected = false)
	{
		this.panelName = panelName;
	}

	public void DispatchEvent()
	{
		F_Event.DispatchEvent(nameof(ClickEvent), this);
	}
}
