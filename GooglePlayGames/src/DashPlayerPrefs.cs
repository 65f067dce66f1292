/// <summary>
/// The game's values kept in PlayerPrefs.
/// </summary>
public static class DashPlayerPrefs
{
	/// <summary>
	/// Marks every tutorial as not shown, the first included, and not skipped.
	/// </summary>
	public static void ResetTutorialPlayerPrefs()
	{
		PersistedTutorials tutorials = TutorialManager.PersistedTutorials;
		tutorials.SetSkippedAllTutorials(false);
		tutorials.displayedLobbyTutorial = false;
		tutorials.displayedRaceTutorial = false;
		tutorials.displayedUpgradeTutorial = false;
		tutorials.displayedBoosterTutorial = false;
		tutorials.displayedCharacterTutorial = false;
		tutorials.displayedGliderTutorial = false;
		tutorials.displayedTrickTutorial = false;
		tutorials.displayedArenaTutorial = false;
		tutorials.displayedMagnetTutorial = false;
		tutorials.displayedShopCurrencyTutorial = false;
		tutorials.displayedMysteryBoxTutorial = false;
	}
}
