using UnityEngine;
using Xunit;

public class SettingsTests : StandInTest
{
	[Fact]
	public void TheSoundEffectsToggleChangesTheSettingAndSavesIt()
	{
		PersistentDataManager.Load();
		bool muted = Main.IsSFXMute;
		// The window's prefab, with the adapter under each button that the prefab holds and a
		// placeholder lacks, opened by GuiManager.
		foreach (F_Button button in Resources.Load<SettingsGOPopup>("UI/SettingsGOPopup").GetComponentsInChildren<F_Button>(true))
			button.gameObject.AddComponent<F_ButtonAdapter>();
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(SettingsGOPopup), false, false);
		ToggleDecorator toggle = popup.transform.Find("soundEffectsButtonDecorator").GetComponent<ToggleDecorator>();
		Assert.Equal(!muted, toggle.IsOn);

		popup.transform.Find("SFXButton").GetComponent<F_Button>().Click();

		Assert.Equal(!muted, Main.IsSFXMute);
		Assert.Equal(muted, toggle.IsOn);
		// Read back from the store, the settings hold the change.
		PersistentDataManager.LoadSettings();
		Assert.Equal(!muted, Main.IsSFXMute);
	}
}
