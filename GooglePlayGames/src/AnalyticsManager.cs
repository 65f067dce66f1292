/// <summary>
/// Reports the player's moves between screens to GameAnalytics as views.
/// </summary>
public class AnalyticsManager
{
	public static readonly AnalyticsManager Instance = new AnalyticsManager();

	public void SendScreenView(ScreenViewEventArgs.ScreenType screenType)
	{
		GA.API.Views.SendView(screenType.ToString());
	}

	/// <summary>
	/// Reports that the player started the tutorial over.
	/// </summary>
	public void ResetTutorial()
	{
		GA.API.Views.SendView("ResetTutorial");
	}
}
