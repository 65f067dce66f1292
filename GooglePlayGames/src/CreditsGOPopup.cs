/// <summary>
/// Credits screen.
/// </summary>
public class CreditsGOPopup : PopUpGOAbstract, F_EventListener
{
	public CreditsGOPopup()
	{
	}
	
	/// <summary>
	/// The scrolling credits speed time up once they have run through; leaving puts it back.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
		UnityEngine.Time.timeScale = 1f;
		EventManager.Instance.RemoveHandler(this);
		base.ExitPanel(parameters);
	}
}
