/*
 * Opens the settings popup from the title screen and presses its buttons, checking the settings
 * they change, what they save, and the code window they open. OpenSettings runs two frames after
 * StartGame before it clicks settingsButton.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : StandInTest
{
	private static SettingsGOPopup OpenSettings()
	{
		StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager.self.StateList["TitleScreen"].transform.Find("settingsButton").GetComponent<F_Button>().Click();
		return Object.FindObjectOfType<SettingsGOPopup>();
	}

	[Fact]
	public void TheSoundEffectsToggleChangesTheSettingAndSavesIt()
	{
		SettingsGOPopup popup = OpenSettings();
		// Starting from whatever mute state is current, the test holds whichever way the setting
		// began.
		bool muted = Main.IsSFXMute;
		ToggleDecorator toggle = popup.transform.Find("soundEffectsButtonDecorator").GetComponent<ToggleDecorator>();
		Assert.Equal(!muted, toggle.IsOn);

		popup.transform.Find("SFXButton").GetComponent<F_Button>().Click();

		Assert.Equal(!muted, Main.IsSFXMute);
		Assert.Equal(muted, toggle.IsOn);
		// Read back from the store, the settings hold the change.
		PersistentDataManager.LoadSettings();
		Assert.Equal(!muted, Main.IsSFXMute);
	}

	[Fact]
	public void ResetTutorialShowsEveryTutorialAgainAndRedeemOpensTheCodeWindow()
	{
		SettingsGOPopup popup = OpenSettings();
		// The flag is set first, so the reset has something to clear, and the check reads the
		// stored value back through PlayerPrefsX.
		TutorialManager.PersistedTutorials.displayedRaceTutorial = true;

		popup.transform.Find("resetTutorialButton").GetComponent<F_Button>().Click();
		Assert.False(PlayerPrefsX.GetBool("displayedRaceTutorial"));

		popup.transform.Find("redeemCodeButton").GetComponent<F_Button>().Click();
		Assert.NotNull(Object.FindObjectOfType<CodeRedemptionGOPopup>());
	}
}
