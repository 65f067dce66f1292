/// <summary>
/// Values the whole game shares: the magnet upgrade level last granted, whether this is a build
/// for a device maker (OEM), and the sound and notification settings, kept in the saved settings.
/// </summary>
public static class Main
{
	public static int Magnet;

	public static bool IsOEM = false;

	public static bool IsMusicMute
	{
		get { return PersistentDataManager.settings.Music == DashEnums.Toggle.Off; }
		set { PersistentDataManager.settings.Music = value ? DashEnums.Toggle.Off : DashEnums.Toggle.On; }
	}

	public static bool IsSFXMute
	{
		get { return PersistentDataManager.settings.soundEffects == DashEnums.Toggle.Off; }
		set { PersistentDataManager.settings.soundEffects = value ? DashEnums.Toggle.Off : DashEnums.Toggle.On; }
	}

	public static bool UseFriendNotifications
	{
		get { return PersistentDataManager.settings.friendNotifications == DashEnums.Toggle.On; }
	}
}
