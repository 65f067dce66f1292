using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Gives each test a fresh scene and a temporary folder for persistent data. The string table refuses
/// a second instance in one process, and PersistentDataManager loads once a process with no call that
/// clears its isLoaded flag, so a start made by an earlier test (a loader's answer creates
/// GameManager, which starts every loader) is forgotten too.
/// </summary>
public abstract class StandInTest : IDisposable
{
	protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	protected StandInTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
		FreshProcess();
	}

	private static void FreshProcess()
	{
		StandInLoop.Reset();
		typeof(LocalizationStringTable).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		ForgetSave();
	}

	/// <summary>
	/// The program stops as Unity stops it, and starts again on the same data.
	/// </summary>
	protected static void Restart()
	{
		StandInLoop.Pause(true);
		StandInLoop.Quit();
		FreshProcess();
		StartGame();
	}

	/// <summary>
	/// Lets the next PersistentDataManager.Load read the save in this test's folder again, as a new
	/// start would.
	/// </summary>
	protected static void ForgetSave()
	{
		typeof(PersistentDataManager).GetField("isLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
	}

	/// <summary>
	/// The program's start, as the host makes it: GameManager (tagged "GameController") starts every
	/// loader and, a frame after loading, the managers it created have started.
	/// </summary>
	protected static void StartGame()
	{
		GameObject gameManager = new GameObject("GameManager");
		gameManager.tag = "GameController";
		gameManager.AddComponent<GameManager>();
		Assert.True(StandInLoop.RunUntil(() => GameManager.Instance.IsLoaded, 100));
		StandInLoop.RunFrame();
	}

	/// <summary>
	/// The pre-game popup as a player reaches it: the program's start, the title screen's play and
	/// the tap on the world map's first, open node (the start left out where the game has started).
	/// </summary>
	protected static PreGameGOPopup OpenFirstNode(bool start = true)
	{
		if (start)
			StartGame();
		StandInLoop.RunFrames(2);
		F_StateManager.self.StateList["TitleScreen"].transform.Find("playButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(3);
		GameObject.Find("Node_Story_1_1").transform.Find("storyButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(2);
		return Object.FindObjectOfType<PreGameGOPopup>();
	}

	/// <summary>
	/// The race as a player reaches it: the pre-game popup's play; the player's rider once it rides.
	/// </summary>
	protected static SplineMover RaceFromThePreGamePopup()
	{
		OpenFirstNode().transform.Find("playButton").GetComponent<F_Button>().Click();
		SplineMover rider = GameManager.Instance.mPlayer.GetComponent<SplineMover>();
		Assert.True(StandInLoop.RunUntil(() => rider.moving, 10));
		return rider;
	}

	/// <summary>
	/// Rides on until done, swiping up (as ControlsTests does) as each jumpable obstacle comes near.
	/// </summary>
	protected static bool RideJumping(Func<bool> done, int frames)
	{
		Transform rider = GameManager.Instance.mPlayer.transform;
		for (int frame = 0; frame < frames; frame++)
		{
			if (done())
				return true;
			if (Object.FindObjectsOfType<Obstacle>().Any(o => o.Jumpable && o.transform.position.z - rider.position.z is > 2f and < 14f) && !GameManager.Instance.mPlayer.IsJumping)
			{
				StandInInput.MouseDown(0, new Vector3(500f, 100f, 0f));
				StandInInput.MouseUp(0, new Vector3(500f, 400f, 0f));
				StandInLoop.RunFrames(2);
			}
			StandInLoop.RunFrame();
		}
		return done();
	}

	/// <summary>
	/// Rides the race on to its summary: the continue at the kill obstacle, then the finish.
	/// </summary>
	protected static SummaryScreen FinishRace()
	{
		PopupGoContinue2 popup = null;
		Assert.True(StandInLoop.RunUntil(() => (popup = Object.FindObjectOfType<PopupGoContinue2>()) != null, 900));
		popup.transform.Find("watchAdButton").GetComponent<F_Button>().Click();
		Assert.True(StandInLoop.RunUntil(() => F_StateManager.self.StateList.ContainsKey("Panel_Gameplay_Summary_Upgrades"), 1500));
		return (SummaryScreen)F_StateManager.self.StateList["Panel_Gameplay_Summary_Upgrades"];
	}

	/// <summary>
	/// The summary's replay: the next race, once it has started.
	/// </summary>
	protected static void Replay(SummaryScreen summary)
	{
		summary.transform.Find("replayButton").GetComponent<F_Button>().Click();
		Assert.True(StandInLoop.RunUntil(() => GameManager.Instance.mPlayer != null && GameState.Instance.CurrentEventState == GameState.IN_PROGRESS, 20));
	}

	public void Dispose()
	{
		StandInLoop.Reset();
		if (Directory.Exists(dataPath))
			Directory.Delete(dataPath, true);
	}
}
