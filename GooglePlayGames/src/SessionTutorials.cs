/// <summary>
/// The tutorials shown during this session of the game; not saved.
/// </summary>
public class SessionTutorials
{
	public bool displayedSettingsTutorial;
	public bool displayedShopCurrencyTutorial;
}
