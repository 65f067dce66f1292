using System;

/// <summary>
/// The content server: ad ids and definitions, the shop's available items, and the ad content
/// service. No server is reached from this build, so loads finish at once with nothing loaded and
/// the content service answers with an error.
/// </summary>
public class Server
{
	public static readonly Server Instance = new Server();

	/// <summary>
	/// The id of the asset bundle the ad definitions come in.
	/// </summary>
	public string AdAssetBundleId = "ads";

	/// <summary>
	/// Asks for the ad's content; onResult gets whether it failed, the content and a status.
	/// </summary>
	public void StartContentService(string adId, string adDefinition, Action<bool, string, int> onResult)
	{
		onResult(true, null, 0);
	}

	public SimpleTask LoadAdIds(string key, Action<int, int> onProgress)
	{
		onProgress(1, 1);
		return new SimpleTask(done => done(TaskStatus.COMPLETED));
	}

	public SimpleTask LoadAdDefinition(string bundleId, Action<int, int> onProgress)
	{
		onProgress(1, 1);
		return new SimpleTask(done => done(TaskStatus.COMPLETED));
	}

	public SimpleTask LoadAvailableShopItem()
	{
		return new SimpleTask(done => done(TaskStatus.COMPLETED));
	}
}
