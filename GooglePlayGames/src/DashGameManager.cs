using UnityEngine;

/// <summary>
/// The manager of a run's scene: it exists while that scene is loaded, and IsPlaying says whether
/// a run is being played. It joins the swipes to the player's racer, offers a continue when the
/// player dies (the countdown then resumes the race, giving up ends it), and at the end of the run
/// credits the run's coins, shows the summary and announces the level's end. A race left for
/// another app waits on the pause screen. The screen state of the race (raceState) is the one the
/// pause screen resumes to.
/// </summary>
public class DashGameManager : BaseMonoBehaviour, F_EventListener
{
	public static DashGameManager instance;

	public bool IsPlaying;

	public string[] raceState;

	private bool continued;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
		StateController.instance.RaceState = SPD_StateManager.RaceState = raceState;
		ListenFor(GameManager.RACE_START, RaceStarted);
		ListenFor(GameManager.RACE_END, RaceEnded);
		ListenFor(GameOverPanel.PLAYER_DIED, PlayerDied);
		ListenFor("PlayerContinuedPlaying", PlayerContinued);
	}

	protected override void OnDestroy()
	{
		F_Event.RemoveListener(this);
		base.OnDestroy();
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused && IsPlaying)
			UIManager.instance.PauseButtonPressed();
	}

	private void RaceStarted(EventParamsInfo epi)
	{
		IsPlaying = true;
		HovercraftController.Instance.gameOver = false;
		SwipeActivator swipe = GetComponent<SwipeActivator>();
		swipe.swipeUp = GameManager.Instance.mPlayer.Jump;
		swipe.swipeDown = GameManager.Instance.mPlayer.Duck;
	}

	private void RaceEnded(EventParamsInfo epi)
	{
		if (!IsPlaying)
			return;
		IsPlaying = false;
		HovercraftController.Instance.gameOver = true;
		GameEvents.Instance.UpdateGameState(GameState.Instance.CurrentEventState, null);
		UICoinController.instance.DisplayCoinsAwarded(RunInfo.coinsCollected);
		F_StateManager.self.SwitchScreen(StateController.instance.GameplaySummaryState);
		EventManager.Instance.PostEvent(F_Event.LEVEL_END);
	}

	private void PlayerDied(EventParamsInfo epi)
	{
		GameEvents.Instance.UpdateGameState(GameState.IN_PROGRESS, GameState.CRASHED);
		continued = false;
		ThenOnExit(GuiManager.InitializeAndOpenPopUp(typeof(PopupGoContinue2), false, false), ContinueClosed);
	}

	private void PlayerContinued(EventParamsInfo epi)
	{
		continued = true;
	}

	private void ContinueClosed()
	{
		if (continued)
		{
			ThenOnExit(new CountdownPopup().OpenPopUpWindow(), Resume);
			return;
		}
		GameEvents.Instance.DoneCrashing();
		GameEvents.Instance.OnEndRun();
	}

	private void Resume()
	{
		GameEvents.Instance.UpdateGameState(GameState.CRASHED, GameState.IN_PROGRESS);
		GameManager.Instance.mPlayer.GetComponent<SplineMover>().SetTargetSpeed(TrackGlidewing.FATHOM_SCALE);
	}

	/// <summary>
	/// The window closes as before, then the action follows.
	/// </summary>
	private static void ThenOnExit(PopUpGOAbstract window, System.Action then)
	{
		System.Action<string[]> close = window._exitCallback;
		window._exitCallback = delegate(string[] parameters)
		{
			close(parameters);
			then();
		};
	}
}
