/*
 * Runs the drum map's panel: its buttons, title, pop-ups, tutorial pointers and rewarded video
 * text, plus the progress queries that WorldDrum uses to choose its sectors. Awake subscribes to
 * dispatcher events, and OnDestroy removes each of them. Start sets the drum's game state, wires
 * the button handlers and begins the video button check. A sector change sets the title from a
 * sector definition and highlights nodes in WorldDrum's first three slots. LastPlayedNodeSectorId
 * and LastPlayedNodeId scan save data for the first node not yet solved. Several handlers log
 * analytics events and keep the logger's send-at-once answer for the next call.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class WorldDrumScreen : F_Panel, F_EventListener
{
	private const string WORLD_DRUM_LAYER_NAME = "WorldDrumNode";
	public const string WORLD_DRUM_CHANGE_BLACK_OVERLAY = "worldDrumChangeBlackOverlay";
	private const string TUT_ACHIEVEMENT_PTR = "TUT_ACHIEVEMENT_PTR";
	public const string SPAWN_NODE_TUT_PTR = "SPAWN_NODE_TUT_PTR";
	public const string EXIT_WORLD_DRUM = "exitWorldDrum";
	public const string ENTER_WORLD_DRUM = "enterWorldDrum";
	public const string FINISHED_FE_POPUP_QUE = "finishedFEPopupQue";
	public const string TOONSTV_URL = "http://www.toons.tv";

	/// <summary>
	/// The signature WorldDrum.LoadLightmaps uses to hand over the current sector's lightmap
	/// textures; LightmapsLoaded matches it.
	/// </summary>
	public delegate void LightmapsLoadedDelegate(Texture2D[] lightmaps);
	
	private GameObject threeDimensionalScene;

	[SerializeField]
	private Camera worldDrumCamera;
	[SerializeField]
	private WorldDrum worldDrum;

	[SerializeField]
	private ButtonStateDecorator teamButton;
	[SerializeField]
	private GameObject teamButtonTab;

	/// <summary>
	/// Set by ShowLoadingScreen and cleared by OnLoadingComplete's queued work; only a non-null
	/// value lets that work be queued.
	/// </summary>
	private PopUp_Waiting loadingPopup;
	
	[SerializeField]
	private GameObject blackSquare;
	
	[SerializeField]
	private LocalizableTextMeshPlus title;
	[SerializeField]
	private LocalizableTextMeshPlus titleDropShadow;
	[SerializeField]
	private GameObject middleCenter;
	[SerializeField]
	private F_Animator titleAnimator;

	[SerializeField]
	private F_Button settingsButton;
	[SerializeField]
	private F_Button infoButton;
	[SerializeField]
	private F_Button toonsTvButton;
	[SerializeField]
	private F_Button languageButton;
	[SerializeField]
	private tk2dSprite languageIcon;
	[SerializeField]
	private F_Button facebookButton;
	[SerializeField]
	private Transform facebookButtonMark;
	[SerializeField]
	private F_Button achievementButton;
   	[SerializeField]
	private GameObject pendingContainer;

	[SerializeField]
	private ButtonStateDecorator watchForCrystalsButton;
	[SerializeField]
	private TextMeshPlus dailyVideoRewardText;

	[SerializeField]
	private GameObject buttonContainer;

	private bool waitingToSpawnAchievementTutorial;
	private bool achievementTutorialActive;

	private GameObject dockBlocker;

	private bool performingAction;
	private bool leveledUp;

	private bool animatingTitle = false;

	private DailyRewardDefinition _rewardDef;

	#region View

	private void Awake()
	{
		EventDispatcher.Instance.AddEventListener(EventDispatcher.LOADING_COMPLETE, OnLoadingComplete);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.NODE_STATUS_CHANGED, OnNodeStatusChanged);
		EventDispatcher.Instance.AddEventListener(FacebookUtils.LOGGED_IN_FROM_ME, HandleFacebookLoggedIn);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.ACHIEVEMENT_PTR, OnAchievementTutPointer);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.ACHIEVEMENT_CLAIMABLE, OnAchievementClaimable);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.POPUP_CREATED, OnPopupCreated);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.LAST_POPUP_DESTROYED, OnLastPopupDestroyed);
		EventDispatcher.Instance.AddEventListener(SPAWN_NODE_TUT_PTR, OnSpawnNodeTutPointer);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.EXIT_TEAM_SCREEN, OnExitTeams);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.SECTOR_CHANGED, SectorChangedListener);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.AD_STATE_CHANGE, OnAdStateChange);

		EventDispatcher.Instance.AddEventListener(WORLD_DRUM_CHANGE_BLACK_OVERLAY, OnChangeOverlay);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.SECTOR_FINISHED_LOADING, WorldDrumFinishedLoading);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.PLAYER_LEVELED, PlayerHasLeveled);
	}

	private void Start()
	{
		// Enables input and the side panel for the drum's game state each time the panel starts.
		GameState.WORLD_DRUM.SetInputEnabled(true);
		GameState.WORLD_DRUM.SetSidePanelEnabled(true);
		GameState.WORLD_DRUM.SetButtonPadding(false);

		TutorialScreen.UpdateTutorialLandmarkUnlocks(ScreenID.WORLD_DRUM);
		// Reset here and set again by PlayerHasLeveled when a level-up event arrives.
		leveledUp = false;

		teamButton.SetState(TeamMemberData.Instance.CurrentState());
		teamButtonTab.SetActive(TeamService.Instance.HasNotification());

		// No loading pop-up is open at start, so OnLoadingComplete does nothing until
		// ShowLoadingScreen creates one.
		loadingPopup = null;
		RegisterListeners();

		// The language button appears only on Android.
		if(Application.platform == RuntimePlatform.Android)
			languageButton.gameObject.SetActive(true);
		else
			languageButton.gameObject.SetActive(false);

		// Check FE so it doesn't overlap friends pop ups
		if(FacebookLoginCheck.DockCheck())
			FacebookLoginCheckManager.Instance.DockCheck(ScreenID.WORLD_DRUM, "OnDockLoad");

		// Starts the asynchronous ad and promotion loads that decide whether the video reward text
		// is shown.
		CheckDisplayVideosButton();
		PromoSystem.Instance.EvaluateForPlacement("map");
	}

	private void Update()
	{
		// Re-checked every frame. The button shows only when no overlay is active, drum buttons
		// are not hidden, and the achievement looked up here reports zero subtasks.
		achievementButton.gameObject.SetActive(!OverlayService.IsOverlayActive && !EventHelper.WorldDrumButtonsHidden &&
						AchievementsService.Instance.GetAchievement(AchievementData.ID_BUBBLE_BLASTER_COMPLETE_ACHIEVEMENT).GetSubTaskCount() == 0);	
	}

	private void LightmapsLoaded(Texture2D[] lightmaps)
	{
		foreach(Texture2D texture in lightmaps)
		{	
			// The lightmap slot is the second-to-last underscore token minus one, so a name like
			// a_3_b gives slot 2. A token that is not a number makes Int32.Parse throw.
			string[] tokens = texture.name.Split('_');
		
			// For some reason lightmapindex is getting + 1 each time without ever adding to it (until now)
			int index = System.Int32.Parse(tokens[tokens.Length - 2]);
			index--;
		
			// Textures are skipped only when the scene has no lightmaps at all.
			if(LightmapSettings.lightmaps.Length > 0)
			{
				LightmapSettings.lightmaps[index].lightmapColor = texture;		
			}
		}	
	}

	private void OnLoadingComplete(EventParamsInfo epi)
	{
		// The close work is queued through PopUpService, not run here, and only while a loading
		// pop-up is tracked.
		if(loadingPopup != null)
		{
			PopUpService.Instance.QueueProcess(1.0f, delegate()
			{
				loadingPopup = null;
				
				// Callback in LoadFadeComplete()
				PopUpService.Instance.Remove(PopupType.WORLD_DRUM_LOADING, PopUpService.RemoveModeMask.IMMEDIATE_FADE);

				// Reveals the middle area and hides the black square, as OnChangeOverlay also
				// does, before announcing entry to the drum.
				middleCenter.SetActive(true);
				blackSquare.SetActive(false);
				
				EventDispatcher.Instance.DispatchEvent(WorldDrumScreen.ENTER_WORLD_DRUM, new EventParamsInfo());
			});
		}
	}
	
	private void LoadFadeComplete()
	{
		// The fade plays on titleAnimator, but only when the title object is assigned.
		if(title != null)
		{
			titleAnimator.Play("WorldDrumTitle_FadeIn");
		}
	}
	
	private void ShowLoadingScreen()
	{
		loadingPopup = (PopUp_Waiting)PopUpService.Instance.Create(PopupType.WORLD_DRUM_LOADING);
		return;
	}

	private void OnNodeStatusChanged(EventParamsInfo epi)
	{
		MapNodeDefinition nodeDef = (MapNodeDefinition)epi.GetParam("nodeDefinition", typeof(MapNodeDefinition));
		// The node object is found under WorldDrumNode by the Node_ prefix plus the definition
		// name; nodes not on the drum are ignored.
		GameObject node = gameObject.GetDescendant("WorldDrumNode", "Node_" + nodeDef.name);
		if(node != null)
		{
			MapNodeSaveData nodeData = MapNodeSaveDataManager.Instance.GetOrCreateSaveData(nodeDef);
			// Only READY nodes register for unlock, but every node found still refreshes its look.
			if(nodeData.status == MapNodeStatus.READY)
			{
				// Rotate and update node/background lighting
				nodeDef.RegisterForUnlock();
			}

			node.GetComponent<WorldDrumNode>().UpdateNodeLook(nodeDef);
		}
	}

	private void CheckUnlockAndRotateOverTime()
	{
		// Looks up the pre-solved node's save data when one is set, then clears the pre-solved
		// node so later calls find none.
		MapNodeDefinition prevNodeDef = DefinitionManager.Instance.preSolvedMapNode;
		if(prevNodeDef != null)
		{
			MapNodeSaveData prevNodeData = MapNodeSaveDataManager.Instance.GetOrCreateSaveData(prevNodeDef);
		}
		DefinitionManager.Instance.preSolvedMapNode = null;
	}

	#endregion

	#region Click

	private void RegisterListeners()
	{
		// Callbacks are assigned rather than added, so calling this again replaces them instead of
		// adding duplicates.
		settingsButton.OnClick = SettingsClicked;
		infoButton.OnClick = InfoClicked;
		toonsTvButton.OnClick = ToonsTvClicked;
		languageButton.OnClick = LanguageClicked;
		facebookButton.OnClick = FacebookClicked;
		achievementButton.OnClick = AchievementsClicked;
	}

	private void SettingsClicked(F_Button button)
	{
		// Settings stay closed until the drum's sector environment has loaded, and while an
		// overlay is active.
		if(Root.WorldDrum.hasEnvFinishedLoadingStory == false || OverlayService.IsOverlayActive)
		{
			return;
		}
		
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		GameSettingsScript.Instance.ShowGameSettingMenu(() => { }, null);
	}
	
	private void InfoClicked(F_Button button)
	{		
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		PopUpService.Instance.Create(PopupType.INFO);
	}
	
	private void ToonsTvClicked(F_Button button)
	{
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		UnityUtils.UnblockPhxInput();
		
		// Compares the stored reachability text with NotReachable, ignoring case; any other status
		// counts as online.
		if (UnityUtils.dgInternetStatus.ToLower () != NetworkReachability.NotReachable.ToString ().ToLower ()) {
			Root.TutorialState.ResetWorldDrum3Timestamp();

			// A wait pop-up stays up during the ping, and both ping callbacks pop back to the drum
			// pop-up.
			PopUpService.Instance.Create(PopupType.WAIT);

			ThunderLoggerEvent theEvent = ThunderlogApiGeneratedManager.Instance.s_click_toonstv_button;
			if(theEvent != null)
			{
				ThunderlogManager.Instance.LogCustomEvent(theEvent);
			}

			// The external page opens only from the success callback, after the ping succeeds.
			HTTPServices.Instance.PingHTTPServer(TOONSTV_URL, 10, ToonsPingSucceeded, ToonsPingFailed);
		} else {
			PopUpService.Instance.Create(PopupType.NETWORK_ERROR, new EventParamsInfo(KeyValuePair.Create(NetworkErrorPopUp.ERROR_TYPE,(object) ErrorType.NO_INTERNET_CONNECTION)));
		}
	}

	private void ToonsPingSucceeded()
	{
		PopUpService.Instance.PopUntil(PopupType.WORLD_DRUM.ToString());

		MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_ping_toons_request_success, 
				new Dictionary<string, object>(), false, new string[]{TOONSTV_URL}, 
				ImmediateThunderlogPaused, 
				delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
				{
					// The logger's callback reports whether the event was sent at once, and that
					// flag is passed into the next logging call.
					ImmediateThunderlogPaused = send_immediate;
					LastServerPingSubmitted = TOONSTV_URL;
					ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
				});

		iPhoneUtils.openURLWithString(TOONSTV_URL);
	}

	private void ToonsPingFailed()
	{
		PopUpService.Instance.PopUntil(PopupType.WORLD_DRUM.ToString());

		Dictionary<string, object> customEventAttributes = new Dictionary<string, object>();
		customEventAttributes.Add(ThunderLoggerEvent.ATTR_URL, TOONSTV_URL);

		MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_ping_toons_request_failure, 
				customEventAttributes, false, new string[]{TOONSTV_URL}, 
				ImmediateThunderlogPaused, 
				delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
				{
					ImmediateThunderlogPaused = send_immediate;
					LastServerPingSubmitted = TOONSTV_URL;
					ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
				});
	}
	
	private void ToggleFacebookCheck()
	{
		// The mark is shown or hidden by scaling it to one or zero, not by deactivating it.
		facebookButtonMark.localScale = FacebookLoginCheck.DockCheck() ? Vector3.one : Vector3.zero;		
	}
	
	private void FacebookClicked(F_Button button)
	{				
		// The dock pop-up comes first. The login pop-up opens only when the dock cannot be clicked
		// and the icon check passes, and the icon expiry runs on every click.
		if(FacebookLoginCheck.CanClick())
		{
		   	PopUpService.Instance.Create(PopupType.FACEBOOK_DOCK);
		}
		else if(FacebookLoginCheck.Icon())
		{
			PopUpService.Instance.Create(PopupType.FACEBOOK_LOGIN);
		}

		FacebookLoginCheckManager.Instance.IconExpire();
	}

	private void PingSucceeded()
	{
		PopUpService.Instance.PopUntil(PopupType.WORLD_DRUM.ToString());

		MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_ping_request_success, 
				new Dictionary<string, object>(), false, new string[]{GameUrls.Instance.url_base}, 
				ImmediateThunderlogPaused, 
				delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
				{
					ImmediateThunderlogPaused = send_immediate;
					LastServerPingSubmitted = GameUrls.Instance.url_base;
					ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
				});

		iPhoneUtils.openURLWithString(GameConstants.SUPPORT_URL); //open support url in phone's browser via iPhone Utils script given support url
	}
	
	private void PingFailed()
	{
		PopUpService.Instance.PopUntil(PopupType.WORLD_DRUM.ToString());

		Dictionary<string, object> customEventAttributes = new Dictionary<string, object>();
		customEventAttributes.Add(ThunderLoggerEvent.ATTR_URL, GameUrls.Instance.url_base);

		MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_ping_request_failure, 
				customEventAttributes, false, new string[]{GameUrls.Instance.url_base}, 
				ImmediateThunderlogPaused, 
				delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
				{
					ImmediateThunderlogPaused = send_immediate;
					LastServerPingSubmitted = GameUrls.Instance.url_base;
					ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
				});
	}
	
	private void AchievementsClicked(F_Button button)
	{
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		// Stamps the GMT time achievements were opened; UpdatePendingAchievements stamps it as
		// well.
		Root.WorldDrum.lastTimeAchievementsOpened = TimeUtil.GMTTime;

		PopUpService.Instance.Create(PopupType.ACHIEVEMENTS);
		
		// The viewed state is set to claimable after the pop-up is created.
		AchievementsService.Instance.SetAchievementStateBeingViewed(new EventParamsInfo(KeyValuePair.Create(AchievementManager.PARAM_ACHIEVEMENT_STATE, AchievementManager.CLAIMABLE)));
	}

	private void LanguageClicked(F_Button button)
	{
		AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
		LanguagesScript.Instance.ShowLanguageMenu();
	}
	
	#endregion

	#region Event Listeners

	private void OnAchievementClaimable(EventParamsInfo epi)
	{
		// Any achievement becoming claimable hides an active achievement tutorial pointer.
		if(achievementTutorialActive)
		{
			PointerService.Hide();
		}
		
		AchievementSubTaskData achievement = (AchievementSubTaskData)epi.GetParam(AchievementManager.PARAM_SUB_TASK, typeof(AchievementSubTaskData));

		// Four listed ids are excluded. Any other achievement that cannot be presented switches
		// the viewed state to unclaimable, with one listed achievement and hidden tutorials not
		// queued.
		if(achievement != null && 
			!achievement.CanPresent &&
			achievement.ID != AchievementData.ID_FIVE_SUPERCHARGER_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_BARRIER_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_MAGNET_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_SWAP_WINS_ACHIEVEMENT)
		{
			AchievementsService.Instance.SetAchievementStateBeingViewed(new EventParamsInfo(KeyValuePair.Create(AchievementManager.PARAM_ACHIEVEMENT_STATE, AchievementManager.UNCLAIMABLE)));
			AchievementsService.Instance.listedAchievements = 1;
			AchievementsService.Instance.queHiddenTutorials = false;
		}
	}

	private void OnPopupCreated(EventParamsInfo epi)
	{
		// Any new pop-up hides the pending marker.
		pendingContainer.SetActive(false);
	}

	private void OnLastPopupDestroyed(EventParamsInfo epi)
	{
		string lastPopUpName = (string)epi.GetParam(EventDispatcher.LAST_POPUP_NAME, typeof(string));

		// Closing any pop-up except the news feed type starts the drum's intro tutorial, if the
		// dock check passes and it has not been seen.
		if(!(lastPopUpName == PopupType.FACEBOOK_NEWSFEED.ToString()))
		{
			if(FacebookLoginCheck.DockCheck())
			{
				TutorialWithIntroScreen.StartIfHasNotSeen(ScreenID.WORLD_DRUM);
			}
		}

		UpdatePendingAchievements();
	}

	private void UpdatePendingAchievements()
	{
		Root.WorldDrum.lastTimeAchievementsOpened = TimeUtil.GMTTime;
		pendingContainer.SetActive(false);
	}

	private void OnAchievementTutPointer(EventParamsInfo epi)
	{
		AchievementSubTaskData achievement = (AchievementSubTaskData)epi.GetParam(AchievementManager.PARAM_SUB_TASK, typeof(AchievementSubTaskData));

		if(achievement != null && 
			!achievement.CanPresent &&
			achievement.ID != AchievementData.ID_FIVE_SUPERCHARGER_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_BARRIER_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_MAGNET_WINS_ACHIEVEMENT &&
			achievement.ID != AchievementData.ID_FIVE_SWAP_WINS_ACHIEVEMENT)
		{
			waitingToSpawnAchievementTutorial = true;
		}
	}
	
	private void OnSpawnNodeTutPointer(EventParamsInfo epi)
	{
		// The node tutorial starts only when no social prompt is pending and the dock check fails.
		if(!FacebookUtils.Instance.ReadyToPromptFacebook && !FacebookLoginCheck.DockCheck())
			TutorialWithIntroScreen.StartIfHasNotSeen(ScreenID.WORLD_DRUM);
	}

	private void OnExitTeams(EventParamsInfo epi)
	{
		teamButton.SetState(TeamMemberData.Instance.CurrentState());
		teamButtonTab.SetActive(TeamService.Instance.HasNotification());

		// Stops any running tween and zeroes the rotation first, so repeated exits restart the
		// shake from rest instead of stacking.
		iTween.Stop(teamButton.gameObject);
		teamButton.gameObject.transform.localEulerAngles = Vector3.zero;
		iTween.ShakeRotation(teamButton.gameObject, new Vector3(0f, 0f, 30f), 3f);
	}

	private void OnDestroy()
	{
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.LOADING_COMPLETE, OnLoadingComplete);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.NODE_STATUS_CHANGED, OnNodeStatusChanged);
		EventDispatcher.Instance.RemoveEventListener(FacebookUtils.LOGGED_IN_FROM_ME, HandleFacebookLoggedIn);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.ACHIEVEMENT_PTR, OnAchievementTutPointer);

		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.ACHIEVEMENT_CLAIMABLE, OnAchievementClaimable);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.POPUP_CREATED, OnPopupCreated);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.LAST_POPUP_DESTROYED, OnLastPopupDestroyed);
		EventDispatcher.Instance.RemoveEventListener(SPAWN_NODE_TUT_PTR, OnSpawnNodeTutPointer);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.EXIT_TEAM_SCREEN, OnExitTeams);		
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.SECTOR_CHANGED, SectorChangedListener);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.AD_STATE_CHANGE, OnAdStateChange);
		
		EventDispatcher.Instance.RemoveEventListener(WORLD_DRUM_CHANGE_BLACK_OVERLAY, OnChangeOverlay);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.SECTOR_FINISHED_LOADING, WorldDrumFinishedLoading);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.PLAYER_LEVELED, PlayerHasLeveled);
	}

	private void OnChangeOverlay(EventParamsInfo epi)
	{
		middleCenter.SetActive(true);
		blackSquare.SetActive(false);
	}

	private void SetInitialNameTitle(int displayIndex)
	{
		// Looks sectors up by displayIndex plus 4, while SectorChangedListener uses
		// CurrentSectorIndex plus 3. Example: display index 1 reads the sector with id 5.
		string bundle = (displayIndex + 4) + "";
		SectorDefinition currentDef = WorldDrumDefinitionManager.Instance.GetSectorDefinition(bundle);

		string titleName = currentDef.displayName;

		title.TextXSLT = titleName;
		titleDropShadow.TextXSLT = titleName;

		// Scans only slots 0 to 2. In each slot, the first node from 1 to 3 whose prerequisite
		// names the previous node of the definition is highlighted. Each of those sectors needs at
		// least four node definitions and nodes, or indexing throws.
		for(int i = 0; i < 3; i++)
		{
			WorldDrumSector highlightSector = worldDrum.SectorAtDisplayIndex(i);
			for(int j = 1; j < 4; j++)
			{
				if(highlightSector.sectorDef.nodeDefs[j].prequisiteStoryComplete == 
					DefinitionManager.Instance.GetSector(highlightSector.sectorDef.sectorId).nodeDefs[j-1].name)
				{
					highlightSector.nodes[j].Highlight();
					break;
				}
			}
		}
	}

	private void SectorChangedListener(EventParamsInfo epi)
	{
		// Uses the slot index, not a sector id: CurrentSectorIndex 2 gives the name of the sector
		// with id 5.
		title.TextXSLT = WorldDrumDefinitionManager.Instance.GetSectorDefinition((worldDrum.CurrentSectorIndex + 3).ToString()).displayName;
		titleDropShadow.TextXSLT = WorldDrumDefinitionManager.Instance.GetSectorDefinition((worldDrum.CurrentSectorIndex + 3).ToString()).displayName;

		for(int i = 0; i < 3; i++)
		{
			WorldDrumSector highlightSector = worldDrum.SectorAtDisplayIndex(i);
			for(int j = 1; j < 4; j++)
			{
				if(highlightSector.sectorDef.nodeDefs[j].prequisiteStoryComplete == 
					DefinitionManager.Instance.GetSector(highlightSector.sectorDef.sectorId).nodeDefs[j-1].name)
				{
					highlightSector.nodes[j].Highlight();
					break;
				}
			}
		}
	}

	private void WorldDrumFinishedLoading(EventParamsInfo epi)
	{
		// animatingTitle is raised only when a title object is assigned.
		if(title != null)
			animatingTitle = true;
	}

	private void DisplayMapNodePointer()
	{
		WorldDrumSector sector = null;
		// Keeps only the slot equal to CurrentSectorIndex, so sector stays null, and the method
		// returns, when that slot is outside 0..SectorCount-1.
		for(int i = 0; i < worldDrum.SectorCount; i ++)
		{
			if(i == worldDrum.CurrentSectorIndex)
			{
				sector = worldDrum.SectorAtDisplayIndex(i);
			}
		}

		if(sector == null)
		{
			return;
		}

		int highlightedIndex = -1;
		int targetIndex = -1;

		// nodes.Count bounds the loop, but nodeDefs is indexed by the same i. The target is set
		// from each highlighted node that has a next node.
		for(int i = 0; i < sector.nodes.Count; i ++)
		{
			if(sector.sectorDef.nodeDefs[i].status == WorldDrumNode.HIGHLIGHTED)
			{
				highlightedIndex = i;
				if(highlightedIndex < sector.nodes.Count-1)
					targetIndex = highlightedIndex + 1;
			}
		}

		// With no highlighted node the method returns. When no target was set but the final node
		// is the last one highlighted, the pointer goes to that final node.
		if(targetIndex == -1 && highlightedIndex != sector.nodes.Count-1)
		{
			return;
		}

		if(targetIndex == -1)
			targetIndex = highlightedIndex;

		MapNodeDefinition targetDef = sector.sectorDef.nodeDefs[targetIndex];
		# region Pointer Params
		// Pointer timing, slide and radius travel as event parameters. SPAWN_NODE_TUT_PTR is named
		// as its event, which OnSpawnNodeTutPointer handles.
		EventParamsInfo pointerParams = new EventParamsInfo();
		pointerParams.AddParam(PointerService.EVENT_TYPE, EventTypes.OnGameStateChanged);
		pointerParams.AddParam(TutorialBehavior.NEW_STORY_SPAWN_SPEED, 5.0f);
		pointerParams.AddParam(TutorialBehavior.NEW_STORY_SLIDE_SPEED, 2.0f);
		pointerParams.AddParam(TutorialBehavior.NEW_STORY_SLIDE_DISTANCE, 0.5f);
		pointerParams.AddParam(TutorialBehavior.NEW_STORY_ACTION, TutorialBehavior.NEW_STORY_TOUCH);
		pointerParams.AddParam(PointerSavedData.POINTER_EVENT_NAME, WorldDrumScreen.SPAWN_NODE_TUT_PTR);
		pointerParams.AddParam(PointerService.ACTION_HIDE_NAME, ActionEnum.worldDrum);
		pointerParams.AddParam(TutorialBehavior.CIRCLE_PARAM_RADIUS, 0.4f);		
		pointerParams.AddParam(TutorialBehavior.NEW_STORY_ACTION, TutorialBehavior.NEW_STORY_TOUCH);
		#endregion

		TutorialBehavior.DisplayTutorial(Root.CommonPointers.storyPointer, pointerParams, worldDrum.gameObject, "DockInventory");
	}

	private void PlayerHasLeveled(EventParamsInfo epi)
	{
		leveledUp = true;
	}

	private void OnAdStateChange(EventParamsInfo epi)
	{
		CheckDisplayVideosButton();
	}

	private void OnDailyVideoClick(F_Button button)
	{
		Dictionary<string, object> customEventAttributes = new Dictionary<string, object>();

		MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_ad_clicked_bottom_dock_event, 
				customEventAttributes, true, new string[]{}, 
				ImmediateThunderlogPaused, 
				delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
				{
					ImmediateThunderlogPaused = send_immediate;
					ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
				});

		// On success a view is recorded, first marking the reward pending if there is not enough
		// to view. Whether or not it failed, the featured ad button shrinks to zero over 0.25 s
		// and is then deactivated.
		Server.Instance.StartContentService(AdManager.Instance.AdID, AdDefinitionManager.Instance.RetrieveDefinition(), 
					(error_result, result, status) =>
						{
							if(error_result == false)
							{
							if(AdManager.Instance.EnoughToView == false)
								{
									AdManager.PendingReward = true;
								}
							AdManager.Instance.View();
							}

							iTween.ScaleTo(UnityEngine.GameObject.Find("GUI/Panel_WorldDrum/BottomDock/Featured_Ad_Button"), iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 0.25f,
											"easetype", iTween.EaseType.linear, "oncomplete", new System.Action(delegate(){UnityEngine.GameObject.Find("GUI/Panel_WorldDrum/BottomDock/Featured_Ad_Button").SetActive(false);})));
						}
					);

		// Hides the reward text at once, before the content service answers.
		dailyVideoRewardText.widget.visible = false;
	}

	private void GrantDailyVideoReward()
	{
		PromotionManager.Instance.ApplyDailyReward();
		CheckDisplayVideosButton();
	}

	private void CheckDisplayVideosButton()
	{
		{
			// Three definition loads run as tasks, and each one's callback refreshes the remaining
			// videos. When all are finished, the text's visibility follows ShouldDisplay; the
			// executor only starts from PopUpService's queued process.
			TaskExecutor exec = new TaskExecutor();
			exec.NotifyFinish = delegate(int st)
			{
				if(AdManager.Instance.ShouldDisplay)
				{
					dailyVideoRewardText.widget.visible = true;
				}
				else
				{
					dailyVideoRewardText.widget.visible = false;
				}
			};

			exec.tasks.Add(DefinitionManager.Instance.LoadAllOrRetrieve(WebDefinitionKey.PROMOTION_DEF_KEY,
					delegate(int completedSteps, int totalSteps)
					{
						RefreshRemainingVideos();	
					}));
			exec.tasks.Add(Server.Instance.LoadAdIds(AdsDefinitionKey.AD_DEF_KEY, 
					delegate(int completedSteps, int totalSteps)
					{
						RefreshRemainingVideos();	
					}));
			exec.tasks.Add(Server.Instance.LoadAdDefinition(Root.AdServer.AdAssetBundleId,
					delegate(int completedSteps, int totalSteps)
					{
						RefreshRemainingVideos();			
					}));

			PopUpService.Instance.QueueProcess(
				1.0f, 
				delegate()
				{
					exec.Start();
				});
		}
	}

	private DailyRewardDefinition RewardDef
	{
		set
		{
			_rewardDef = value;
		}
	}

	private void RefreshRemainingVideos()
	{
		{
			TaskExecutor exec = new TaskExecutor();
			exec.NotifyFinish = delegate(int st)
			{
				// The count text and reward definition update only when reward definitions exist;
				// otherwise _rewardDef keeps its previous value.
				if(DefinitionManager.Instance.RewardsDef != null)
				{
					dailyVideoRewardText.TextXSLT = PromotionManager.RemainingVideos().ToString();
					RewardDef = DefinitionManager.Instance.GetDailyRewardsDef(PromotionManager.ConsecutiveViews(PromotionManager.RemainingVideos()));
				}

				if(PromotionManager.Instance.CanShow(PromotionType.DAILY_REWARD))
				{
					MiscUtils.SetGAMEvent("WatchVideoButton", "WorldDrum", true);
					
					// Visibility first follows whether the reward grants crystals. enabled mirrors
					// it, and a matching CrystalIconToggle event is sent.
					dailyVideoRewardText.widget.visible = _rewardDef.Crystals > 0;

					if(dailyVideoRewardText.widget.visible == false)
					{
						dailyVideoRewardText.widget.enabled = false;
						MiscUtils.SetGAMEvent("CrystalIconToggle", "Off", true);
					}
					else
					{
						dailyVideoRewardText.widget.enabled = true;
						MiscUtils.SetGAMEvent("CrystalIconToggle", "On", true);
					}

			        if(AdManager.Instance.ShouldDisplay)
			     	{
						// With ads to display and enough to view, the text is forced visible.
						// Otherwise the crystal-based choice above stands, and its event is sent
						// again.
						if(AdManager.Instance.EnoughToView)
						{
							dailyVideoRewardText.widget.visible = true;
							dailyVideoRewardText.widget.enabled = true;
							MiscUtils.SetGAMEvent("CrystalIconToggle", "On", true);
						}
						else
						{
							if(dailyVideoRewardText.widget.visible == false)
							{
								dailyVideoRewardText.widget.enabled = false;
								MiscUtils.SetGAMEvent("CrystalIconToggle", "Off", true);
							}
							else
							{
								dailyVideoRewardText.widget.enabled = true;
								MiscUtils.SetGAMEvent("CrystalIconToggle", "On", true);
							}
						}
					}
				}
				else
				{
					// If the daily reward cannot be shown, the text stays enabled but invisible.
					dailyVideoRewardText.widget.enabled = true;
					dailyVideoRewardText.widget.visible = false;
					MiscUtils.SetGAMEvent("CrystalIconToggle", "Off", true);
				}
			};
			exec.tasks.Add(Server.Instance.LoadAvailableShopItem());
			exec.tasks.Add(UserLevelResourceService.Instance.LoadPromotions());
			// The third task runs its own executor. Once the version and bundle definitions have
			// loaded, promotions are purged, non-player promotion types are added, and the three
			// reward loads are chained.
			exec.tasks.Add(() =>
			{
				TaskExecutor e = new TaskExecutor();

				e.NotifyFinish = delegate(int st)
				{
					PromotionManager.Instance.PurgePromotms();
					PromotionManager.Instance.AddNonPlayerPromotionTypes();
					// The daily rewards, gem pack and gem sale loads are chained with Then and
					// started from t0.
					SimpleTask t0 = new SimpleTask(s => PromotionManager.Instance.LoadDailyRewards(() => s(TaskStatus.COMPLETED)));
					SimpleTask t1 = new SimpleTask(s => PromotionManager.Instance.LoadGemPack(() => s(TaskStatus.COMPLETED)));
					SimpleTask t2 = new SimpleTask(s => PromotionManager.Instance.LoadGemSale(() => s(TaskStatus.COMPLETED)));
			
					t0.Then(t1).Then(t2).Start();
				};
				e.tasks.Add(s => UserDefinitionService.Instance.GetMajorVersion(() => s(TaskStatus.COMPLETED)));
				e.tasks.Add(s => DefinitionManager.Instance.LoadAllOrRetrieve(BundleDefinitionKey.BUNDLE_DEF_KEY, (cs, ts) => s(TaskStatus.COMPLETED)));

				e.Start();
			});

	   		exec.Start();
		}
	}

	#endregion

	#region Progress

	/// <summary>
	/// Whether the last event logged asked to be sent at once, and the last server pinged.
	/// </summary>
	private bool ImmediateThunderlogPaused;
	private string LastServerPingSubmitted;

	/// <summary>
	/// The id of the sector holding the first node not solved yet, as a number; the last sector
	/// once every node is solved.
	/// </summary>
	public int LastPlayedNodeSectorId()
	{
		// int.Parse throws if the sector id is not a number.
		return int.Parse(FirstUnsolvedNodeSector().sectorId);
	}

	/// <summary>
	/// The place in its sector of the first node not solved yet; the last node once every node is
	/// solved.
	/// </summary>
	public int LastPlayedNodeId()
	{
		SectorDefinition sector = FirstUnsolvedNodeSector();
		// Example: save states solved, solved, ready give 2. A sector whose nodes are all solved,
		// which only the last-sector fallback can return, gives its last node.
		int index = System.Array.FindIndex(sector.nodeDefs, node => MapNodeSaveDataManager.Instance.GetOrCreateSaveData(node).status != MapNodeStatus.SOLVED);
		return index < 0 ? sector.nodeDefs.Length - 1 : index;
	}

	private SectorDefinition FirstUnsolvedNodeSector()
	{
		// Searches sectors in array order for the first one with any node whose save status is not
		// SOLVED; if there is none, the last sector is returned.
		SectorDefinition[] sectors = WorldDrumDefinitionManager.Instance.sectorDefinitionArray;
		SectorDefinition found = System.Array.Find(sectors, sector => System.Array.Exists(sector.nodeDefs,
			node => MapNodeSaveDataManager.Instance.GetOrCreateSaveData(node).status != MapNodeStatus.SOLVED));
		return found ?? sectors[sectors.Length - 1];
	}

	/// <summary>
	/// Shows the collectables the node at nodeIndex earned, one pop-up after another, then sends
	/// FINISHED_FE_POPUP_QUE; the map's nodes carry no collectables, so the queue finishes at once.
	/// </summary>
	public void StartCollectableQueue(int nodeIndex, bool pointToNextNode)
	{
		// Only dispatches FINISHED_FE_POPUP_QUE; neither argument is read.
		EventDispatcher.Instance.DispatchEvent(FINISHED_FE_POPUP_QUE, new EventParamsInfo());
	}

	private void HandleFacebookLoggedIn(EventParamsInfo epi)
	{
		// Refreshes the dock mark after a login event.
		ToggleFacebookCheck();
	}

	#endregion
}
