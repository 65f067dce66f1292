/// <summary>
/// Pop-up wrapper for the daily race; it only supplies pop-up settings.
/// </summary>
public class DailyRacePopup : PopUpAbstract
{
	public DailyRacePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
