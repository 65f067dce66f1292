/// <summary>
/// The game's ad front over the ad networks. It starts the networks when it starts; no network
/// here ever has an ad ready, so nothing is shown.
/// </summary>
public class AdManager : SingletonManager<AdManager>
{
	public bool networkInitStarted = false;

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
