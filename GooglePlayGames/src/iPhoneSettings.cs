/// <summary>
/// The device's sound settings, the same ones PlayerPrefManager keeps.
/// </summary>
public static class iPhoneSettings
{
	public static DashEnums.Toggle musicState
	{
		get { return PlayerPrefManager.Instance.MusicState; }
		set { PlayerPrefManager.Instance.MusicState = value; }
	}

	public static DashEnums.Toggle sfxState
	{
		get { return PlayerPrefManager.Instance.SFXState; }
		set { PlayerPrefManager.Instance.SFXState = value; }
	}
}
