/// <summary>
/// The tutorials shown across sessions, kept in PlayerPrefs under their own names, and whether
/// the player skipped all tutorials.
/// </summary>
public class PersistedTutorials
{
	/// <summary>
	/// Each flag below reads and writes PlayerPrefsX under a key spelled like its property name, so
	/// the value outlasts the session; renaming a key string makes the getter read another entry
	/// and lose what was saved under the old one.
	/// </summary>
	public bool displayedLobbyTutorial
	{
		// The getter asks PlayerPrefsX on every read and keeps no copy, so a value written under
		// this key elsewhere is seen at once.
		get { return PlayerPrefsX.GetBool("displayedLobbyTutorial"); }
		// Setting false stores false under the key rather than removing it.
		set { PlayerPrefsX.SetBool("displayedLobbyTutorial", value); }
	}

	public bool displayedRaceTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedRaceTutorial"); }
		set { PlayerPrefsX.SetBool("displayedRaceTutorial", value); }
	}

	public bool displayedUpgradeTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedUpgradeTutorial"); }
		set { PlayerPrefsX.SetBool("displayedUpgradeTutorial", value); }
	}

	public bool displayedBoosterTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedBoosterTutorial"); }
		set { PlayerPrefsX.SetBool("displayedBoosterTutorial", value); }
	}

	public bool displayedCharacterTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedCharacterTutorial"); }
		set { PlayerPrefsX.SetBool("displayedCharacterTutorial", value); }
	}

	public bool displayedGliderTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedGliderTutorial"); }
		set { PlayerPrefsX.SetBool("displayedGliderTutorial", value); }
	}

	public bool displayedTrickTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedTrickTutorial"); }
		set { PlayerPrefsX.SetBool("displayedTrickTutorial", value); }
	}

	public bool displayedArenaTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedArenaTutorial"); }
		set { PlayerPrefsX.SetBool("displayedArenaTutorial", value); }
	}

	public bool displayedMagnetTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedMagnetTutorial"); }
		set { PlayerPrefsX.SetBool("displayedMagnetTutorial", value); }
	}

	public bool displayedShopCurrencyTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedShopCurrencyTutorial"); }
		set { PlayerPrefsX.SetBool("displayedShopCurrencyTutorial", value); }
	}

	/// <summary>
	/// The getter's and setter's key strings must stay equal, or the flag is saved under one key
	/// and read from another.
	/// </summary>
	public bool displayedMysteryBoxTutorial
	{
		get { return PlayerPrefsX.GetBool("displayedMysteryBoxTutorial"); }
		set { PlayerPrefsX.SetBool("displayedMysteryBoxTutorial", value); }
	}

	public void SetSkippedAllTutorials(bool skipped)
	{
		// Only a setter exists for this flag; nothing here reads "skippedAllTutorials" back.
		PlayerPrefsX.SetBool("skippedAllTutorials", skipped);
	}
}
