/// <summary>
/// The game's ad front over the ad networks. It starts the networks when it starts; no network
/// here ever has an ad ready, so nothing is shown.
/// </summary>
public class AdManager : SingletonManager<AdManager>
{
	public bool networkInitStarted = false;

	/// <summary>
	/// The ad to show, whether the player has watched enough to view it, whether the ad button
	/// shows (only with an ad ready), and whether a watched ad's reward waits to be given.
	/// </summary>
	public string AdID = "";
	public bool EnoughToView = false;
	public static bool PendingReward = false;

	public bool ShouldDisplay
	{
		get { return IsReady(); }
	}

	/// <summary>
	/// Shows the ad, as an interstitial.
	/// </summary>
	public void View()
	{
		ShowInterstitial();
	}

	protected override void Start()
	{
		base.Start();
		networkInitStarted = true;
	}

	public static AdManager GetInstance()
	{
		return Instance;
	}

	public bool IsReady()
	{
		return false;
	}

	/// <summary>
	/// Shows an interstitial when one is ready, so here never.
	/// </summary>
	public static void ShowInterstitial()
	{
	}

	/// <summary>
	/// Counts an ad event for the ad networks; nothing is recorded here.
	/// </summary>
	public static void LogEvent(string eventName, int count)
	{
	}
}
