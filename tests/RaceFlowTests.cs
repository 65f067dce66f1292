using System.Linq;
using UnityEngine;
using Xunit;

public class RaceFlowTests : StandInTest
{
	[Fact]
	public void StartingASpecialEventStartsTheRace()
	{
		StartGame();

		TetraGameTournament.Instance.StartEvent(SpecialEventsData.Instance.GetEventData("endless_dash"));
		Assert.True(StandInLoop.RunUntil(() => GameState.Instance.CurrentEventState == GameState.IN_PROGRESS, 10));
		Assert.True(GameManager.Instance.mPlayer.GetComponent<SplineMover>().moving);
	}

	[Fact]
	public void LeavingTheRaceTakesItsSceneAndRacerAwayAndTheNextRaceStartsAfreshOnItsOwnTiles()
	{
		StartGame();
		GameManager.Instance.StartRace();
		StandInLoop.RunFrames(200);
		TrackGlidewing first = GameManager.Instance.mPlayer;

		EventManager.Instance.PostEvent(DashGameInit.DESTROY_SCENE);
		StandInLoop.RunFrame();
		Assert.Null(Object.FindObjectOfType<DashGameInit>());
		Assert.True(first == null);

		GameManager.Instance.StartRace();
		SplineMover rider = GameManager.Instance.mPlayer.GetComponent<SplineMover>();
		Assert.True(StandInLoop.RunUntil(() => rider.moving, 10));
		Assert.Equal(new[] { 0f, 200f, 400f, 600f }, Object.FindObjectOfType<ForeverSpawner>().worldParent.Cast<Transform>().Select(t => t.position.z));
		Assert.Equal(0f, rider.currentSpline.splineGroup.transform.position.z);
	}

	[Fact]
	public void ContinuingFromTheContinueScreenClearsWhatThePlayerCrashedIntoAndTheCameraWidensBack()
	{
		StartGame();
		GameManager.Instance.StartRace();
		DashFollowCam cam = Object.FindObjectOfType<DashFollowCam>();
		GameObject wreck = new GameObject("Wreck", typeof(DeactivateOnPlayerDie));
		// The player holds a save.
		PlayerPrefs.SetInt(GameSettings.SAVE_COUNTER, 1);
		StandInLoop.RunFrame();

		GuiManager.OpenPopUp(typeof(PopupGoContinue2), false);
		Assert.Equal(DashFollowCam.CONTINUE_SCREEN_FOV, cam.camera.fieldOfView);
		Object.FindObjectOfType<PopupGoContinue2>().transform.Find("saveMeButton").GetComponent<F_Button>().Click();

		Assert.False(wreck.activeSelf);
		Assert.Equal(60f, cam.camera.fieldOfView);
	}
}
