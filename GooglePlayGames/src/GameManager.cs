using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The first object of the game. It creates the loaders, collects their answers through
/// LoadReady, marks the game loaded once every loader has answered, and then opens the menu.
/// </summary>
public class GameManager : SingletonManager<GameManager>
{
	public bool IsLoaded = false;

	private readonly List<ILoadable> loaders = new List<ILoadable>();
	private readonly List<LoadResponse> answers = new List<LoadResponse>();

	protected override void Start()
	{
		base.Start();
		LocalizationStringTable stringTable = new LocalizationStringTable();
		loaders.Add(stringTable);
		StaticVariables staticVariables = new StaticVariables();
		loaders.Add(staticVariables);
		ClassAbilityData classAbilityData = new ClassAbilityData();
		loaders.Add(classAbilityData);
		TeamData teamData = new TeamData();
		loaders.Add(teamData);
		LevelData levelData = new LevelData();
		loaders.Add(levelData);
		loaders.Add(MigrationManager.Instance);
		loaders.Add(CharacterLifeManager.Instance);
		PriceCatalogue priceCatalogue = new PriceCatalogue();
		loaders.Add(priceCatalogue);
		ShopPurchasableManager shopPurchasableManager = new ShopPurchasableManager();
		loaders.Add(shopPurchasableManager);
		MysteryBoxManager mysteryBoxManager = SingletonManager<MysteryBoxManager>.Instance;
		loaders.Add(mysteryBoxManager);
		FacebookManager facebookManager = FacebookManager.Instance;
		loaders.Add(facebookManager);
		FacebookGamecenterUnion gamecenterUnion = FacebookGamecenterUnion.Instance;
		loaders.Add(gamecenterUnion);
#if UNITY_ANDROID
		F_AmazonGameCircleManager gameCircle = F_AmazonGameCircleManager.Instance;
		loaders.Add(gameCircle);
#endif
		AdColonyManager adColony = AdColonyManager.Instance;
		loaders.Add(adColony);
		SkynestConfig skynestConfig = SkynestConfig.Instance;
		loaders.Add(skynestConfig);
		StaticDataLoader staticDataLoader = new StaticDataLoader();
		loaders.Add(staticDataLoader);
		Tutorial tutorial = Tutorial.Instance;
		loaders.Add(tutorial);
		CarouselItemsInfo carouselItemsInfo = new CarouselItemsInfo();
		loaders.Add(carouselItemsInfo);
		MapNodeGraph mapNodeGraph = new MapNodeGraph();
		loaders.Add(mapNodeGraph);
		loaders.Add(SpecialEventsManager.Instance);

		loaders.Add(new PersistentDataLoader());
		stringTable.Start();
		staticVariables.UninterruptedLoad();
		classAbilityData.UninterruptedLoad();
		teamData.UninterruptedLoad();
		levelData.UninterruptedLoad();
		priceCatalogue.Start();
		shopPurchasableManager.Start();
		mysteryBoxManager.Start();
		facebookManager.Init();
		gamecenterUnion.Register();
#if UNITY_ANDROID
		gameCircle.init();
#endif
		adColony.StartCoroutine("ReportLoadComplete");
		tutorial.Load();
		carouselItemsInfo.Start();
		mapNodeGraph.Start();

		_ = DialogManager.Instance;
		_ = GeneralMissionManager.Instance;
		_ = AchievementManager.Instance;
		_ = StoryMissionManager.Instance;
		_ = DailyChallengeManager.Instance;
		_ = StatTracker.Instance;
		_ = BundleDownloader.Instance;
		_ = PromoSystem.Instance;
		_ = PurchaseFailureHandlers.Instance;
		_ = SingletonManager<LeaderboardManager>.Instance;
		_ = SingletonManager<RewardManager>.Instance;
		Instantiate(Resources.Load("NotificationManager"));
		F_Event.RegisterEventListener(EventId.RaceStart.ToString(), RaceStartEvent);
	}

	protected override void OnDestroy()
	{
		F_Event.RemoveEventListener(EventId.RaceStart.ToString(), RaceStartEvent);
		base.OnDestroy();
	}

	/// <summary>
	/// Called by each loader with its answer; only finished loads count towards loading.
	/// </summary>
	public static void LoadReady(LoadResponse response)
	{
		if (!response.loadComplete)
			return;
		Debug.Log("GameManager: " + (response.loadSuccess ? "loaded " : "failed ") + response.message);
		GameManager manager = Instance;
		manager.answers.Add(response);
		if (!manager.IsLoaded && manager.answers.Count >= manager.loaders.Count)
		{
			manager.IsLoaded = true;
			Debug.Log("GameManager: loading finished, " + manager.answers.Count + " loaders answered");
			manager.OpenMenu();
		}
	}

	/// <summary>
	/// The menu scene's objects (the GUI camera, the state manager, the panel manager, the dialog
	/// display and the Wi-Fi peer) are made from their prefab, and the state manager's main screen
	/// (the title screen) opens.
	/// </summary>
	private void OpenMenu()
	{
		Instantiate(Resources.Load("Scenes/Menu"));
		F_StateManager.self.SwitchScreen(F_StateManager.self.mainStateName);
	}

	// The race: its event names, the player's racer, the difficulty, and the start after loading.

	public const string RACE_START = "raceStart";
	public const string RACE_END = "raceEnd";
	public const string PLAYER_LOSE_RACE = "playerLoseRace";
	public const string SWITCH_TO_USER_DATA_STATE = "switchToUserDataState";
	public const string PREPARE_FOR_GAMEPLAY_STATE = "prepareForGameplayState";
	public const string OBSTACLE_HIT = "obstacleHit";
	public const string PLAYER_ENTER_TIGHTEN_CAM_REGION = "playerEnterTightenCamRegion";
	public const string PLAYER_HEIGHT_CHANGE = "playerHeightChange";
	public const string PLAYER_FORCE_HEIGHT_CHANGE = "playerForceHeightChange";
	public const string JUMP_START = "jumpStart";
	public const string JUMP_END = "jumpEnd";
	public const string SUPER_JUMP_CANCELED = "superJumpCanceled";
	public const string MEGA_JUMP_ANTICIPATION = "megaJumpAnticipation";
	public const string MEGA_JUMP_JUMP = "megaJumpJump";
	public const string DUCK_START = "duckStart";
	public const string DUCK_END = "duckEnd";
	public const string DIVE_START = "diveStart";
	public const string DIVE_RECOVERY = "diveRecovery";
	public const string DIVE_END = "diveEnd";
	public const string BEGIN_TURN = "beginTurn";
	public const string END_TURN = "endTurn";
	public const string BEGIN_CHANGE_LANE = "beginChangeLane";
	public const string END_CHANGE_LANE = "endChangeLane";
	public const string POWERUP_ACTIVATED = "powerupActivated";
	public const string POWERUP_DEACTIVATED = "powerupDeactivated";
	public const string ACTIVATE_BOOST = "activateBoost";
	public const string DEACTIVATE_BOOST = "deactivateBoost";

	public enum possibleDifficultySettings
	{
		easy,
		medium,
		hard
	}

	/// <summary>
	/// Obstacles made for another difficulty take themselves off the track (ObstacleDifficulty).
	/// </summary>
	public possibleDifficultySettings difficultySettings = possibleDifficultySettings.medium;

	/// <summary>
	/// The player's racer.
	/// </summary>
	public TrackGlidewing mPlayer;

	/// <summary>
	/// Starts a race once loading is done. The menus' open popups go, as loading the race's scene
	/// takes them; the race scene's objects are made from their prefab
	/// (they go on DashGameInit.DESTROY_SCENE, the player's racer with them), its parts are switched
	/// on in DashGameInit's order, the level start is announced and the race screen (the scene
	/// manager's raceState) replaces the menus; the scene's racer takes the player's info and the
	/// abilities picked for the race, and is put on the track's starting spline group; once it is
	/// on, the run is in progress, RACE_START is sent and the track scrolls at the glider's base speed.
	/// </summary>
	public void StartRace()
	{
		GameDataMinigame.Instance.m_GameStarted = true;
		while (F_PanelManager.Instance.ActivePopup != null)
			F_PanelManager.Instance.ClosePopup();
		GuiManager.CloseAllPopups();
		GameObject scene = (GameObject)Instantiate(Resources.Load("Scenes/Race"));
		EventManager.Instance.PostEvent(DashGameInit.INIT_UTIL);
		EventManager.Instance.PostEvent(DashGameInit.INIT_DASH_CAM);
		EventManager.Instance.PostEvent(DashGameInit.INIT_GAME_CAMERA);
		EventManager.Instance.PostEvent(DashGameInit.INIT_GAMEMANAGER);
		EventManager.Instance.PostEvent(F_Event.LEVEL_START);
		F_StateManager.self.SwitchScreen(StateController.instance.RaceState);

		mPlayer = scene.GetComponentInChildren<TrackGlidewing>();
		mPlayer.playerInfo = PlayerInfo.Instance;
		mPlayer.GetComponent<RacerInfo>().UpdateRacerAbilities(mPlayer.playerInfo);
		StartCoroutine(StartWhenOnTrack(mPlayer.GetComponent<SplineMover>()));
	}

	/// <summary>
	/// A race asked for by the menus (a special event's start) starts here.
	/// </summary>
	private void RaceStartEvent(EventParamsInfo epi)
	{
		StartRace();
	}

	private System.Collections.IEnumerator StartWhenOnTrack(SplineMover mover)
	{
		mover.Attach();
		while (mover.currentNode == null)
			yield return null;

		GameEvents.Instance.UpdateGameState(GameState.Instance.CurrentEventState, GameState.IN_PROGRESS);
		_ = ScoreManager.Instance;
		EventManager.Instance.PostEvent(RACE_START);
		EventManager.Instance.PostEvent(SplineMover.START_SCROLL);
		mover.SetTargetSpeed(TrackGlidewing.FATHOM_SCALE);
	}
}
