/*
 * Walks the menus by clicking F_Button components found by path under a window and running three
 * frames after each click. One test opens settings from the world map and closes its information
 * window and then itself; the other quits a race at the crash popup and checks the map's wallet
 * coins and buttons.
 */
using UnityEngine;
using Xunit;

public class MenuTests : StandInTest
{
	private static Component OpenWorldMap()
	{
		StandInLoop.RunFrames(2);
		Tap(F_StateManager.self.StateList["TitleScreen"], "playButton");
		// The map's buttons wait for the drum's sectors to load.
		Assert.True(StandInLoop.RunUntil(() => WorldDrum.Instance.hasEnvFinishedLoadingStory, 60));
		return F_StateManager.self.StateList["WorldDrumScreen"];
	}

	private static void Tap(Component window, string button)
	{
		window.transform.Find(button).GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(3);
	}

	[Fact]
	public void TheWorldMapsSettingsButtonOpensSettingsAndTheCloseButtonsOfTheirInformationWindowAndThemselvesCloseThem()
	{
		StartGame();
		Tap(OpenWorldMap(), "settingsButton");
		SettingsGOPopup settings = Object.FindObjectOfType<SettingsGOPopup>();
		Assert.NotNull(settings);
		// Settings make the information window themselves, with no exit callback: its close closes it.
		Tap(settings, "infoButton");
		PopUp_Information info = Object.FindObjectOfType<PopUp_Information>();
		Tap(info, DashConstants.CLOSE_BUTTON);
		// A destroyed Unity object compares equal to null, so this shows the close button
		// destroyed the window.
		Assert.True(info == null);

		Tap(settings, DashConstants.CLOSE_BUTTON);
		Assert.True(settings == null);
		Assert.Equal(0, GuiManager.Instance.PopUpBeingShownCount);
	}

	[Fact]
	public void TheWorldMapsWalletShowsTheCoinsARacePaidAndItsButtonsOpenTheShopAndTheOutOfChargePopup()
	{
		RaceFromThePreGamePopup();
		int coins = PlayerInfo.Instance.coinBalance;
		PopupGoContinue2 crash = null;
		// Up to 900 frames lets the rider run until a crash opens the continue popup.
		Assert.True(StandInLoop.RunUntil(() => (crash = Object.FindObjectOfType<PopupGoContinue2>()) != null, 900));
		Tap(crash, "quitArea");
		Tap(F_StateManager.self.StateList["Panel_Gameplay_Summary_Upgrades"], "homeButton");
		Assert.True(PlayerInfo.Instance.coinBalance > coins);

		Transform wallet = OpenWorldMap().transform.Find("TopDock/Wallet(Clone)");
		// The N0 format groups thousands and drops decimals, matching the wallet's coin text.
		Assert.Equal(PlayerInfo.Instance.coinBalance.ToString("N0"), wallet.Find("currenciesRoot/coinsText").GetComponent<TextMeshPlus>().text);
		Tap(wallet, "currenciesRoot/coinShopButton");
		Assert.NotNull(Object.FindObjectOfType<ShopMenuScreen>());
		Tap(wallet, "energyRoot/outOfEnergyButton");
		Assert.NotNull(Object.FindObjectOfType<PopUpGO_OutOfCharge>());
	}
}
