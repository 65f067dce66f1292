/// <summary>
/// Holds the user's audio and notification toggles and the first-play flag; the empty constructor
/// leaves every field at its default.
/// </summary>
public class Settings {

	/// <summary>
	/// Starts false on a new instance because the constructor assigns nothing.
	/// </summary>
	public bool					gameHasBeenPlayedBefore;

	private DashEnums.Toggle _music;
	public DashEnums.Toggle music
	{
		set
		{
		}
	}

	private DashEnums.Toggle _soundEffects;
	public DashEnums.Toggle soundEffects
    {
        set
		{
		}
    }

	public DashEnums.Toggle friendNotifications;
	public DashEnums.Toggle gameNotifications;

	public Settings()
	{	
	}
}
