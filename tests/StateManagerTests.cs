using UnityEngine;
using Xunit;

public class StateManagerTests : StandInTest
{
	private static F_Panel PreloadedScreen(string name, GameObject holder)
	{
		GameObject screen = new GameObject(name);
		screen.transform.parent = holder.transform;
		screen.SetActive(false);
		return screen.AddComponent<F_Panel>();
	}

	[Fact]
	public void GoingBackToABufferedScreenMakesItCurrentAgain()
	{
		GameObject holder = new GameObject("PreloadedScreens");
		F_Panel a = PreloadedScreen("A", holder);
		F_Panel b = PreloadedScreen("B", holder);
		GameObject root = new GameObject("StateManager");
		root.SetActive(false);
		SPD_StateManager states = root.AddComponent<SPD_StateManager>();
		states.screenPrefabNames = new string[0];
		states.UIConstantsExceptions = new[] { a.gameObject, b.gameObject };
		states.preloadedScreenHolder = holder;
		root.SetActive(true);

		states.SwitchScreen("A");
		StandInLoop.RunFrame();
		states.SwitchScreen("B", bufferCurrentScreen: true);
		StandInLoop.RunFrame();
		Assert.True(b.gameObject.activeSelf);
		Assert.False(a.gameObject.activeSelf);

		states.SwitchScreen("A");
		StandInLoop.RunFrame();
		Assert.True(a.gameObject.activeSelf && a.PanelLoaded);
		Assert.False(b.gameObject.activeSelf);
		Assert.Same(a, Assert.Single(states.StateList).Value);
	}
}
