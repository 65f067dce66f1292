/*
 * Drives races frame by frame through StandInLoop to check how a race ends: a crash that offers a
 * continue, the finish and its summary, giving up and replaying, a pause on leaving the app, and a
 * boss beaten by the walls it smashes. Every test first calls StartRace, which fills the rider
 * field that the later checks read. Crash waits up to 900 frames for the continue popup, and Click
 * presses a window's named child button, so the tests read as a sequence of player actions.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RaceEndTests : StandInTest
{
	/// <summary>
	/// The racer's SplineMover for the current test; it stays null until StartRace runs, and after
	/// a replay it compares equal to null once the old racer has been destroyed.
	/// </summary>
	private SplineMover rider;

	private void StartRace()
	{
		rider = RaceFromThePreGamePopup();
	}

	private static void Click(Component window, string button)
	{
		window.transform.Find(button).GetComponent<F_Button>().Click();
	}

	/// <summary>
	/// The lambda stores each frame's lookup in popup, so the instance that ended the wait is the
	/// one returned; if none appears within 900 frames, the assertion fails instead.
	/// </summary>
	private PopupGoContinue2 Crash()
	{
		PopupGoContinue2 popup = null;
		Assert.True(StandInLoop.RunUntil(() => (popup = Object.FindObjectOfType<PopupGoContinue2>()) != null, 900));
		return popup;
	}

	[Fact]
	public void AKillObstacleOffersAContinueAndContinuingResumesTheRaceAfterTheCountdown()
	{
		StartRace();
		// The camera is taken before the crash so that the field-of-view checks before and after
		// the continue read the same camera.
		Camera cam = Object.FindObjectOfType<DashFollowCam>().camera;
		PopupGoContinue2 popup = Crash();
		Assert.Equal(DashFollowCam.CONTINUE_SCREEN_FOV, cam.fieldOfView);
		// Ten more frames show that the stop lasts: the rider stays still and the state stays
		// CRASHED, not just for the frame the popup opened on.
		StandInLoop.RunFrames(10);
		Assert.False(rider.moving);
		Assert.Equal(GameState.CRASHED, GameState.Instance.CurrentEventState);

		Click(popup, "watchAdButton");
		// Two frames after the click, the countdown is up and the rider is still stopped; the
		// rider then has to move again within 150 frames.
		StandInLoop.RunFrames(2);
		Assert.NotNull(Object.FindObjectOfType<CountdownGOPopup>());
		Assert.False(rider.moving);
		Assert.True(StandInLoop.RunUntil(() => rider.moving, 150));

		Assert.Null(Object.FindObjectOfType<CountdownGOPopup>());
		Assert.Equal(GameState.IN_PROGRESS, GameState.Instance.CurrentEventState);
		Assert.True(DashGameManager.instance.IsPlaying);
		// By the time the race has resumed, the continue screen's field of view has been set back
		// to 60.
		Assert.Equal(60f, cam.fieldOfView);
	}

	[Fact]
	public void TheFinishShowsTheSummaryAndTheRunsCoinsAreInTheWallet()
	{
		StartRace();
		Click(Crash(), "watchAdButton");
		GameObject finish = null;
		// The wallet is read here, as the finish comes within 20 units ahead of the rider, so the
		// sum checked later holds only what the summary paid.
		Assert.True(StandInLoop.RunUntil(() => (finish = GameObject.Find("RacingSectionEnd")) != null && finish.transform.position.z - rider.transform.position.z < 20f, 900));
		int wallet = PlayerInfo.Instance.coinBalance;
		Assert.True(StandInLoop.RunUntil(() => F_StateManager.self.StateList.ContainsKey("Panel_Gameplay_Summary_Upgrades"), 900));
		// The score is read when the summary state appears, and 90 frames then pass before the
		// summary's texts are compared; for example, a score of 12345 under the comma separator
		// must read "12,345".
		int score = RunInfo.score;
		StandInLoop.RunFrames(90);

		SummaryScreen summary = (SummaryScreen)F_StateManager.self.StateList["Panel_Gameplay_Summary_Upgrades"];
		Assert.True(RunInfo.coinsCollected > 0);
		Assert.Equal(RunInfo.coinsCollected.ToString(), summary.transform.Find("coinQuantityCollectedText").GetComponent<TextMeshPlus>().text);
		Assert.Equal(score.ToString("N0", new System.Globalization.NumberFormatInfo { NumberGroupSeparator = "," }), summary.transform.Find("score").GetComponent<TextMeshPlus>().text);
		// The first run's score is the best yet, which pays its award (statdata.json) beside the coins.
		Assert.Equal(wallet + RunInfo.coinsCollected + 25, PlayerInfo.Instance.coinBalance);
		Assert.False(DashGameManager.instance.IsPlaying);
		Assert.NotEqual(GameState.IN_PROGRESS, GameState.Instance.CurrentEventState);
		Assert.Equal(1f, DashApplication.saveData.PlayerStats.GetStat("races_finished"));
		Assert.Equal(0, RaceManager.Instance.localPlayerPosition);

		// Leaving the summary, the race scene goes.
		Click(summary, "homeButton");
		// Three frames after the home button, no DashGameInit is left in the scene.
		StandInLoop.RunFrames(3);
		Assert.Null(Object.FindObjectOfType<DashGameInit>());
	}

	[Fact]
	public void GivingUpAtTheContinueEndsTheRaceAndTheSummarysReplayStartsItAfresh()
	{
		StartRace();
		Click(Crash(), "quitArea");
		StandInLoop.RunFrames(3);

		Assert.False(DashGameManager.instance.IsPlaying);
		Assert.True(F_StateManager.self.StateList.ContainsKey("Panel_Gameplay_Summary_Upgrades"));
		// Giving up shows the summary but does not count as a finished race.
		Assert.Equal(0f, DashApplication.saveData.PlayerStats.GetStat("races_finished"));

		// The replay takes the last race's scene and racer away and rides the track again from its start.
		Click(F_StateManager.self.StateList["Panel_Gameplay_Summary_Upgrades"], "replayButton");
		// The budget is only 10 frames: within it the old racer must be destroyed and the new
		// player's mover already moving.
		Assert.True(StandInLoop.RunUntil(() => rider == null && GameManager.Instance.mPlayer != null && GameManager.Instance.mPlayer.GetComponent<SplineMover>().moving, 10));
		Assert.Single(Object.FindObjectsOfType<DashGameInit>());
		// The new racer's track group sits at z 0, which is the start of the track.
		Assert.Equal(0f, GameManager.Instance.mPlayer.GetComponent<SplineMover>().currentSpline.splineGroup.transform.position.z);
		Assert.Equal(new[] { "Panel_Race" }, F_StateManager.self.StateList.Keys);
		Assert.True(DashGameManager.instance.IsPlaying);
	}

	[Fact]
	public void LeavingTheAppPausesTheRaceAndResumingGoesOnAfterTheCountdown()
	{
		StartRace();
		// Pausing and then resuming the loop stands for the app leaving and coming back; the pause
		// panel must open within 5 frames.
		StandInLoop.Pause(true);
		StandInLoop.Pause(false);
		Assert.True(StandInLoop.RunUntil(() => F_StateManager.self.StateList.ContainsKey("Panel_Pause_Upgrades"), 5));
		float z = rider.transform.position.z;
		StandInLoop.RunFrames(30);
		Assert.Equal(z, rider.transform.position.z);

		Click(F_StateManager.self.StateList["Panel_Pause_Upgrades"], "resumeButton");
		// Even 100 frames after resume, the rider has not moved while the countdown runs; it must
		// move on within the next 40 frames.
		StandInLoop.RunFrames(100);
		Assert.Equal(z, rider.transform.position.z);
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > z, 40));
		Assert.True(F_StateManager.self.StateList.ContainsKey("Panel_Race"));
	}

	[Fact]
	public void TheBossDiesAfterItsHits()
	{
		StartRace();
		Click(Crash(), "watchAdButton");
		Transform wall2 = null, wall3 = null;
		Assert.True(StandInLoop.RunUntil(() => (wall2 = GameObject.Find("Wall2")?.transform) != null, 300));
		// Wall3 is looked up only once Wall2 exists, which assumes both walls appear together.
		wall3 = GameObject.Find("Wall3").transform;
		// The racer's player collider, reaching ahead of its root, meets the boss's start first.
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		bool started = StandInLoop.RunUntil(() => rider.transform.position.z > wall2.position.z - 90f, 600);
		System.Console.SetOut(console);
		Assert.True(started);
		Assert.DoesNotContain("boss start trigger", log.ToString());
		// Baseline of the player's hits, compared after both walls fall.
		float hits = DashApplication.saveData.PlayerStats.GetStat("obstacles_hit");

		// Each wall the boss smashes is a hit: it dies at the hit after its last health.
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > wall2.position.z + 5f, 600));
		Assert.Equal(0f, DashApplication.saveData.PlayerStats.GetStat("bosses_defeated"));
		Assert.True(StandInLoop.RunUntil(() => rider.transform.position.z > wall3.position.z + 5f, 600));
		Assert.Equal(1f, DashApplication.saveData.PlayerStats.GetStat("bosses_defeated"));
		// The walls it smashed are not the player's hits.
		Assert.Equal(hits, DashApplication.saveData.PlayerStats.GetStat("obstacles_hit"));
		// The beaten boss leaves by its exit and rests at its end.
		SplineMover boss = GameObject.Find("world_boss").transform.Find("boss").GetComponent<SplineMover>();
		// The boss must stop within 300 frames, and it must stop on the spline named Exit.
		Assert.True(StandInLoop.RunUntil(() => !boss.moving, 300));
		Assert.Equal("Exit", boss.currentSpline.name);
	}
}
