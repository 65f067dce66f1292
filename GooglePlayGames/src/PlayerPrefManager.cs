/// <summary>
/// The sound settings as the audio logic reads them: effects and music on or off (the saved
/// Settings), and the music volume. Each change is saved at once unless saving on set is
/// switched off.
/// </summary>
public class PlayerPrefManager
{
	public static readonly PlayerPrefManager Instance = new PlayerPrefManager();

	public float MusicMasterVolume = 1f;

	private bool doSaveOnSet = true;

	public DashEnums.Toggle SFXState
	{
		get { return PersistentDataManager.settings.soundEffects; }
		set { PersistentDataManager.settings.soundEffects = value; SaveOnSet(); }
	}

	public DashEnums.Toggle MusicState
	{
		get { return PersistentDataManager.settings.Music; }
		set { PersistentDataManager.settings.Music = value; SaveOnSet(); }
	}

	public void SetDoSaveOnSet(bool doSave)
	{
		doSaveOnSet = doSave;
	}

	private void SaveOnSet()
	{
		if (doSaveOnSet)
			PersistentDataManager.SaveSettings();
	}
}
