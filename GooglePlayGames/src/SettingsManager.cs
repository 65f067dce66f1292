/// <summary>
/// The player's settings as the menus reach them: savedProps is the Settings record that
/// PersistentDataManager loads and saves.
/// </summary>
public class SettingsManager
{
	/// <summary>
	/// The kinds of setting a change is announced for.
	/// </summary>
	public enum SettingsType
	{
		Sound,
		Network
	}

	private static readonly SettingsManager instance = new SettingsManager();

	public static SettingsManager Instance
	{
		get { return instance; }
	}

	public Settings savedProps
	{
		get { return PersistentDataManager.settings; }
	}
}
