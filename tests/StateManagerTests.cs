using UnityEngine;
using Xunit;

public class StateManagerTests : StandInTest
{
	[Fact]
	public void GoingBackToABufferedScreenMakesItCurrentAgain()
	{
		// Screens open once the game has loaded its save.
		StartGame();
		// The boot scene's state manager; the ability screen is preloaded under its holder, and
		// neither screen shows the UI constants.
		SPD_StateManager states = ((GameObject)Object.Instantiate(Resources.Load("SPD_StateManager"))).GetComponent<SPD_StateManager>();
		GameObject screen = (GameObject)Object.Instantiate(Resources.Load("FE_EquipAbilityScreen"), states.preloadedScreenHolder.transform);
		screen.name = "FE_EquipAbilityScreen";
		screen.SetActive(false);
		states.UIConstantsExceptions = new[] { screen, (GameObject)Resources.Load("PauseScreen2") };

		states.SwitchScreen("FE_EquipAbilityScreen");
		StandInLoop.RunFrame();
		states.SwitchScreen("PauseScreen2", bufferCurrentScreen: true);
		StandInLoop.RunFrame();
		F_Panel pause = states.StateList["PauseScreen2"];
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(screen.activeSelf);

		states.SwitchScreen("FE_EquipAbilityScreen");
		StandInLoop.RunFrame();
		F_Panel a = screen.GetComponent<F_Panel>();
		Assert.True(screen.activeSelf && a.PanelLoaded);
		Assert.True(pause == null);
		Assert.Same(a, Assert.Single(states.StateList).Value);
	}
}
