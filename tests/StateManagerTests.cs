using UnityEngine;
using Xunit;

public class StateManagerTests : StandInTest
{
	[Fact]
	public void GoingBackToABufferedScreenMakesItCurrentAgain()
	{
		// Screens open once the game has loaded its save.
		StartGame();
		// The boot scene's state manager; the title screen is preloaded under its holder, and
		// neither screen shows the UI constants.
		SPD_StateManager states = ((GameObject)Object.Instantiate(Resources.Load("SPD_StateManager"))).GetComponent<SPD_StateManager>();
		GameObject title = (GameObject)Object.Instantiate(Resources.Load("TitleScreen"), states.preloadedScreenHolder.transform);
		title.name = "TitleScreen";
		title.SetActive(false);
		states.UIConstantsExceptions = new[] { title, (GameObject)Resources.Load("PauseScreen2") };

		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrame();
		states.SwitchScreen("PauseScreen2", bufferCurrentScreen: true);
		StandInLoop.RunFrame();
		F_Panel pause = states.StateList["PauseScreen2"];
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(title.activeSelf);

		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrame();
		F_Panel a = title.GetComponent<F_Panel>();
		Assert.True(title.activeSelf && a.PanelLoaded);
		Assert.True(pause == null);
		Assert.Same(a, Assert.Single(states.StateList).Value);
	}
}
