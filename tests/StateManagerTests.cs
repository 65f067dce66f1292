/*
 * Exercises F_StateManager's screen switching. A screen buffered on leaving is shown and loaded
 * again when switched back to, and the screen left is destroyed, so StateList ends with one entry.
 */
using UnityEngine;
using Xunit;

public class StateManagerTests : StandInTest
{
	[Fact]
	public void GoingBackToABufferedScreenMakesItCurrentAgain()
	{
		StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager states = F_StateManager.self;
		F_Panel title = states.StateList["TitleScreen"];

		// With bufferCurrentScreen the title panel is only deactivated, so the switch back reuses
		// the same object.
		states.SwitchScreen("WorldDrumScreen", bufferCurrentScreen: true);
		StandInLoop.RunFrame();
		F_Panel drum = states.StateList["WorldDrumScreen"];
		Assert.False(title.gameObject.activeSelf);

		states.SwitchScreen("TitleScreen");
		StandInLoop.RunFrame();
		Assert.True(title.gameObject.activeSelf && title.PanelLoaded);
		// Unity's overloaded == reports a destroyed component as null, so this checks that the
		// drum screen was destroyed.
		Assert.True(drum == null);
		Assert.Same(title, Assert.Single(states.StateList).Value);
	}

	[Fact]
	public void TheSummarysHomeButtonGoesBackToTheTitleScreen()
	{
		StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager.self.SwitchScreen("SummaryScreen");
		StandInLoop.RunFrame();

		F_StateManager.self.StateList["SummaryScreen"].transform.Find("homeButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrame();

		Assert.IsType<TitleScreen>(Assert.Single(F_StateManager.self.StateList).Value);
	}
}
