using UnityEngine;
using Xunit;

public class PopupTests : StandInTest
{
	[Fact]
	public void GuiManagerOpensAPopUpAndClosesIt()
	{
		// Windows open once the game has loaded its save.
		StartGame();
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(PopUpGO_RateUs), false, false);
		StandInLoop.RunFrame();

		Assert.IsType<PopUpGO_RateUs>(popup);
		Assert.True(popup.gameObject.activeInHierarchy);
		Assert.True(popup.IsProcessingResult);

		// The manager closes the newest window it keeps: this one.
		GuiManager.ClosePopUp(new string[] { ExitButtonResult.OK.ToString() });
		StandInLoop.RunFrame();

		Assert.True(popup.gameObject == null);
		Assert.False(popup.IsProcessingResult);
	}

	[Fact]
	public void APopUpByTypeAndAScreenByNameOpenFromTheirPrefabs()
	{
		StartGame();
		PopUpGOAbstract info = PopUpService.Instance.Create(PopupType.INFO);
		StandInLoop.RunFrame();
		Assert.IsType<PopUp_Information>(info);
		Assert.True(info.gameObject.activeInHierarchy);
		// Asked with no parameters, the out-of-charge window opens on the rider played.
		Assert.IsType<PopUpGO_OutOfCharge>(PopUpService.Instance.Create(PopupType.GUIRechargeEnergyBundlesScreen));

		F_StateManager states = F_StateManager.self;
		string changed = null;
		F_Event.RegisterEventListener("ScreenChanged", delegate(EventParamsInfo epi) { changed = "ScreenChanged"; });

		states.SwitchScreen("FE_EquipAbilityScreen");
		StandInLoop.RunFrames(2);

		FE_EquipAbilityScreen screen = Assert.IsType<FE_EquipAbilityScreen>(states.StateList["FE_EquipAbilityScreen"]);
		Assert.True(screen.gameObject.activeInHierarchy && screen.PanelLoaded);
		Assert.Equal("ScreenChanged", changed);
	}

	[Fact]
	public void APanelManagerPopupOpensItsWindowAndTheManagerOrTheWindowsAnswerClosesIt()
	{
		StartGame();
		F_PanelManager panels = F_PanelManager.Instance;

		// A descriptor opens the window its settings name, through GuiManager.
		panels.OpenPopup(new DealsPopup("track"));
		DealsGOPopup deals = Object.FindObjectOfType<DealsGOPopup>();
		Assert.Same(deals, panels.ActivePopup);
		Assert.Equal(1, GuiManager.Instance.PopUpBeingShownCount);

		// A window class opens over it from its prefab; closing closes the newest window.
		PopUpGO_SimpleOk ok = panels.OpenPopup<PopUpGO_SimpleOk>();
		ok.SetPopupData("l_116", "l_117", "l_115");
		Assert.Same(ok, panels.ActivePopup);
		panels.ClosePopup();
		StandInLoop.RunFrame();
		Assert.True(ok == null);
		Assert.Same(deals, panels.ActivePopup);

		// The window's own answer closes it too.
		deals.transform.Find("noButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrame();
		Assert.True(deals == null);
		Assert.Null(panels.ActivePopup);
		Assert.Equal(0, GuiManager.Instance.PopUpBeingShownCount);

		// A window that no screen opens yet, such as the story challenge, opens through its descriptor.
		panels.OpenPopup(new StoryChallengePopup(DefinitionManager.Instance.GetNode(1, 0)));
		Assert.IsType<StoryChallengeGOPopup>(panels.ActivePopup);
	}
}
