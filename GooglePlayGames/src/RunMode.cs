/// <summary>
/// The mode the game runs in: the settings of the current run, the user's state across runs and
/// the features the mode turns on.
/// </summary>
public class RunMode
{
	/// <summary>
	/// When the user's lives are next refilled, in seconds since 1 January 1970 (UTC).
	/// </summary>
	public class RunUser
	{
		public long WhenLivesRegenerated { get { return PlayerInfo.Instance.whenLivesRegenerated; } set { PlayerInfo.Instance.whenLivesRegenerated = value; } }
	}

	public class Features
	{
		public bool isLevel02CostumeUnlocked;
	}

	private static readonly RunMode instance = new RunMode();

	public readonly RunUser User = new RunUser();
	public readonly Features FeatureSettings = new Features();

	public static RunMode Instance
	{
		get { return instance; }
	}

	public T GetCurrentRunSetting<T>(RunModeConstants.Setting<T> setting)
	{
		return setting.value;
	}
}
