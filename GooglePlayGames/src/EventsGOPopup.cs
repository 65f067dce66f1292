/*
 * Shows the events window: its list of events, one event's details, and the path from a chosen
 * event into play. CreatePopUpWindow hides every root, sets the category and sport filters from
 * the clicked event, resets the reward counters, wires the list and buttons, and asks for event
 * news when online. Each finished reward load raises rewardObjectsFromServer through
 * RewardObjectsFinishedLoading. Once that count matches totalRewardObjects, the events are fetched
 * and OnDisplayEvent can show details. StartEventWorkflow fades to black, checks play state, map,
 * tickets and rider, then starts the tournament event.
 */
using App42.ServiceApi.Game;
using Pathfinding.Serialization.JsonFx;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Reflection;

public partial class EventsGOPopup : PopUpGOAbstract, F_EventListener
{
	public const string ENTERING_EVENTS = "enteringEvents";
	public const string EXITING_EVENTS = "exitingEvents";
	/// <summary>
	/// Set to false on each path in StartEventWorkflow that closes this popup to start an event.
	/// </summary>
	public static bool ScreenActive = false;
	
	// Components
	[SerializeField] private GameObject waitingForCallbackRoot;
	/// <summary>
	/// Only OnRetrieveEventsFailure turns this root on, and only after the other three roots are
	/// hidden.
	/// </summary>
	[SerializeField] private GameObject callbackFailedRoot; // We know that they're online, but the event wasn't found
	
	[SerializeField] private GameObject eventListRoot;
	[SerializeField] private GameObject eventDetailsRoot;
	
	[SerializeField] private EventList eventList;
	[SerializeField] private tk2dUIScrollableArea eventScrollableArea;
	[SerializeField] private Transform scrollTop;
	[SerializeField] private Transform scrollBottom;
	[SerializeField] private EventTemplate eventHeader;
	[SerializeField] private EventProgressRewards eventProgressRewards;
	[SerializeField] private EventRankRewards eventRankRewards;
	
	[SerializeField] private F_Button leaderboardButton;
	[SerializeField] private F_Button homeButton;
	[SerializeField] private F_Button backButton;
	[SerializeField] private F_Button startEventButton;
	
	// Server Time
	private TimeSpan serverTimeDelta;

	// Tracking how many times callbacks are called
	private int totalRewardObjects;
	/// <summary>
	/// Counts finished reward loads; OnDisplayEvent shows details only when it equals
	/// totalRewardObjects.
	/// </summary>
	private int rewardObjectsFromServer;
	
	// Track the rank
	private List<RankingItem> EventRankItems;
	private List<ClaimableEventData> claimableEventRewardData;
	
	bool finishedLoadingEvents;

	/// <summary>
	/// Every path that shows a root runs later, through OnDisplayEvent,
	/// RewardObjectsFinishedLoading or OnRetrieveEventsFailure, so the window opens with all four
	/// roots hidden.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		// Set all components to inactive
		waitingForCallbackRoot.SetActive(false);
		callbackFailedRoot.SetActive(false);
		eventListRoot.SetActive(false);
		eventDetailsRoot.SetActive(false);

		//parse event which was clicked
		if (parameters != null && parameters.Length > 0)
		{
			SpecialEvent eventClicked = parameters[0] as SpecialEvent;

			// The category comes from the loaded event whose eventNameKey matches the clicked
			// name; without such an event it falls back to the clicked event's own category.
			SpecialEventData currentEvent = TetraVideoManager.Instance.GetEvents().Where(e => eventClicked.EventName.Equals(e.eventNameKey)).FirstOrDefault();

			if (currentEvent != null)
				EventCategoryViewController.CurrentCategorySelected = currentEvent.eventCategoryName;
			else
				EventCategoryViewController.CurrentCategorySelected = eventClicked.EventCategory;

			// set the Sports filter to the Event the user just clicked
			EventCategoryViewController.CurrentSportSelected = Localize.text(eventClicked.EventSport);
		}
		
		// The target count is taken from the news items already held when the window opens; the
		// counter starts at zero.
		totalRewardObjects = NewsManager.newsItems.Count;
		rewardObjectsFromServer = 0;
		
		EventRankItems = new List<RankingItem>();
		claimableEventRewardData = new List<ClaimableEventData>();

		eventList.SelectEventHandler = this.OnDisplayEvent;
		eventList.ClaimRewardHandler = this.OnClaimEvent;

		
		// Back and home share OnBack, so both leave the events screen the same way.
		backButton.OnClick = this.OnBack;
		leaderboardButton.OnClick = this.OnLeaderboard;
		homeButton.OnClick = this.OnBack;
        startEventButton.OnClick = this.OnStartEvent;
		PopUpHubLauncher.appTrackingInfo.PanelId = "ef3i1"; // Event Frenzy view
		
		this.RegisterEventListeners();

		// This leaves the click block up so that nothing can be clicked while the callback fires
		StartCoroutine(GetServerTimeRoutine());

		// A null ignore list is the sign that NewsManager still needs setting up, so it is set up
		// before any news request.
		if(NewsManager.ignoreList == null)
			NewsManager.InitNewsManager();

		if (User.HavingConnection())
		{
			NewsManager.RequestNews(NewsType.EVENT_NEWS);
			// RewardObjectsFinishedLoading is the callback for this news check and raises the
			// loaded count by one.
			NewsManager.CheckNews(false, NewsType.EVENT_NEWS, RewardObjectsFinishedLoading);
		}
		else
		{
			// Offline there is no news check to call back, so one load is counted at once: with
			// totalRewardObjects of 1, the count reaches 1 and OnDisplayEvent shows details
			// straight away.
			rewardObjectsFromServer++;
		}
		
		SpendableCurrency levelCurrency = new SpendableCurrency("gold_currency");
		PlayerInfo.Instance.GetVirtualCurrency(levelCurrency, new SpendableCurrency("Level", PlayerCash.Instance.Level)
			, new SpendableCurrency(GlobalPlayerCollection.GlobalPlayerName, PlayerInfo.singleton.CurrentRiderId));
		
		CategoryTabsViewController.enableBackCall = false;
	}
	
	void OnDestroy()
	{
		this.RemoveAllEventListeners();
	}
	
	/// <summary>
	/// The delta is device time minus server time. A device clock five seconds ahead gives +5
	/// seconds. With GetServerTimeRoutine passing the device clock, the delta is close to zero.
	/// </summary>
	void ServerTimeSuccess( DateTime serverTime )
	{
		Debug.Log("Server time retrieved.");
		
		// Calculate the server time difference that will be used for comparing expiration time to current time
		this.serverTimeDelta = DateTime.UtcNow - serverTime;
	}
	 	
	/// <summary>
	/// Shows the failure root in place of the other three. It is the failure callback of
	/// GetAllEvents.
	/// </summary>
	void OnRetrieveEventsFailure()
	{
		Debug.Log("Getting all events failed: reverting back to home screen.");
		waitingForCallbackRoot.SetActive(false);
		eventListRoot.SetActive(false);
		eventDetailsRoot.SetActive(false);
		callbackFailedRoot.SetActive(true);
	}
	
	void OnDisplayEvent(SpecialEventData eventData)
	{
		// Only an active event gets the start button and a ranking request; an inactive one has
		// its start button hidden.
		if (eventData.eventIsActive)
		{
			startEventButton.gameObject.SetActive(true);

			// Get the leaderboard info on the current event they clicked
            string eventEngineName = App42ServiceFactory.FormatApp42FriendlyRoomId(eventData.eventEngineName);
	        TetraGameTournament.Instance.GetRanking(EventRankItems, eventEngineName, 1, 10, User.Email);
		}
		else
		{
            startEventButton.gameObject.SetActive(false);
		}

		// With totalRewardObjects of 3 and two loads counted, this fails and the handler joins the
		// notifier. Details then wait until a later call finds the counts equal.
		if ((totalRewardObjects == rewardObjectsFromServer)) // rewards finished loading
		{
			eventHeader.Init(eventData, this.serverTimeDelta, false);

			eventProgressRewards.Init(eventData);
			eventRankRewards.Init(eventData);

			Debug.Log("Success getting new event data!");
			waitingForCallbackRoot.SetActive(false);
			eventListRoot.SetActive(false);
			callbackFailedRoot.SetActive(false);
			eventDetailsRoot.SetActive(true);
		}
		else // waiting for rewards to load. Queue up for later event
		{
			// RewardObjectsFinishedLoading removes itself from the notifier first thing, so each
			// registration runs it at most once.
			Notifier.AddListenerToNotifier("RewardFinishedLoading", RewardObjectsFinishedLoading);
		}
	}

	/// <summary>
	/// Ignored while TetraMouseManager.CanClick is false.
	/// </summary>
	void OnBack(F_Button button)
	{
		if (TetraMouseManager.CanClick)
			HideSVGGraphics();
	}
	
	void OnClaimEvent(ClaimableEventData rewardEventData)
	{
		// Nothing happens while a second screen is active. Otherwise the reward popup opens, and
		// closing it removes the claimed event from the list by its guid.
		if (PopUpHubLauncher.SecondScreenActive == false)
		{
			PopUpGOAbstract popup = PopUpHubLauncher.Instance.CreatePopUp( PopUpType.GenericReward, rewardEventData.rewards, rewardEventData.eventData.eventNameKey ) as PopUpGOAbstract;
			
			// The closed handler is set on the shared launcher, so it applies to whichever popup
			// closes next.
			PopUpHubLauncher.Instance.PopUpClosedHandler = delegate(object[] parameters)
			{
				// Find the event and make it look claimed
				eventList.RemoveEvent(rewardEventData.eventData.eventGuid);
			};
		}
	}
	
	void OnLeaderboard(F_Button button)
	{
		PopUpHubLauncher.Instance.CreatePopUp( PopUpType.Leaderboard, LeaderboardScreen.EVENT_LEADERBOARDS );
	}
	
    /// <summary>
    /// A tap while a transition runs is ignored, so a second workflow cannot start during the fade.
    /// </summary>
    public void OnStartEvent(F_Button button)
    {
        if(TransitionScreenGO.Instance.IsTransitioning() == false)
        {
            StartCoroutine(StartEventWorkflow(button));
        }
    }

    /// <summary>
    /// Fades to black, then runs the start checks. Setting processing to true repeats the checks
    /// from the top after the ticket popup. The last fade in runs on every exit, including
    /// the break.
    /// </summary>
    private IEnumerator StartEventWorkflow(F_Button button)
    {
        bool processing = true;

        TransitionScreenGO.Instance.FadeToBlack();
        while (TransitionScreenGO.Instance.IsTransitioning()) yield return null;

        // Each pass clears processing. Only the no-ticket branch sets it again, so the checks
        // repeat from the top after the ticket screen closes.
        while (processing)
        {
            processing = false;

            // Now the status is loading
            // clear out all queued paths
            PopUpHubLauncher.Instance.ClearPanelPath();
            SpecialEventData eventData = eventList.SelectedEvent;
            // The selected event is stored on the launcher. Both start paths later read it back as
            // SpecialEventData.
            PopUpHubLauncher.Instance.playerRewards = eventList.SelectedEvent;
            MapNodeDefinition mapNode = new MapNodeDefinition();
            mapNode.gameMode = eventData.eventEngineName;
            StateManager data = StateManager.Instance;

            // Mid game, the map node is unlocked and the event starts from the running scene, with
            // no ticket or rider checks.
            if (data.IsCurrentScreenPlaying()) // mid game
            {
                mapNode.isUnlocked = true;

                // Check if the creator is different then the map
                if (eventData.eventType == SpecialEventType.TetherBall)
                {
                    TetraGameScene scene = data.CurrentScreen as TetraGameScene;

                    // A TetherBall event whose engine differs from the running scene's initial
                    // game mode cannot start mid game.
                    if (scene.GetSchema().InitialGameMode != mapNode.gameMode)
                    {
                        // show warning popup
                        PopUp_SimpleOk warningPopup = PopUpHubLauncher.Instance.CreatePopUp(PopUpType.GenericOk, "prompts_end_the_game_first_prompt", "prompts_end_the_game_first_prompt_obj_alert") as PopUp_SimpleOk;

                        while (warningPopup.IsProcessingResult)
                        {
                            yield return null;
                        }
                        // Leaves the loop without starting; the final fade in still runs.
                        break;
                    }
                    else
                    {
                        TetraGameTournament.Instance.SetTournament(mapNode.gameMode);
                    }
                }

                processing = false;
                // This path fades in here and again after the loop.
                TransitionScreenGO.Instance.FadeInFromBlack();

                ScreenActive = false;

                PopUpHubLauncher.Instance.ClosePopup(this);
                PopUpHubLauncher.Instance.DestroyPopups();
				if(parameters != null && parameters.Length > 0)
					parameters[0] = true;

                SpecialEventData optInData = PopUpHubLauncher.Instance.playerRewards as SpecialEventData;

                FathomCharacterSelectScene.IsReturningFromPopUpViewDuringOnPlay = true;

                TetraGameTournament.Instance.StartEvent(optInData);
            }
            else
            {
                FathomCharacterSelectScene.IsReturningFromPopUpViewDuringOnPlay = false;

                // Outside play, the default abilities are equipped before any map or ticket check.
                EquipDefaultAbilities();

                if (PopUpHubLauncher.Instance.playerRewards != null)
                {
                    // The opt-in event is written into the saved map node collection; a new
                    // collection is used when none is stored.
                    MapNodeDefinitionCollection nodeCollection = StateManager.SharedCloudData.GetCloudData(MapNodeDefinitionCollection.STATE_KEY, new MapNodeDefinitionCollection()) as MapNodeDefinitionCollection;
                    nodeCollection.OptInEvent = PopUpHubLauncher.Instance.playerRewards as SpecialEventData;
                    StateManager.SharedCloudData.SetCloudData(MapNodeDefinitionCollection.STATE_KEY, nodeCollection);
                }


                mapNode.isUnlocked = true;
                MapNodeDefinition selectedNode = null;

                // Need to find selected map for proper prompting
                if (AbstractEventTemplateController.CurrentMapNode != null)
                {
                    // The current map node from the event template wins; otherwise the node for
                    // the initial game mode stands in.
                    selectedNode = AbstractEventTemplateController.CurrentMapNode;
                }
                else
                {
                    selectedNode = MapNodeFactory.GetMapNodeForInitialGameMode();
                }


                // Only a move to a different map costs a ticket and asks for a rider; the same map
                // starts at once below.
                if (mapNode.gameMode != selectedNode.gameMode)
                {
                    // check if has tickets
                    if (TicketManager.NumberOfTickets < 1)
                    {
                        // With no tickets, the ticket screen opens and the workflow waits for it
                        // to close.
                        FathomUtils.LogSafeMetricEvent("EventTicketsToDiscover", "Event", eventData.eventDetailsKey);
                        PopUpHubLauncher.Instance.CreatePopUp(PopUpType.Tickets);

                        while (PopUpHubLauncher.TicketScreenActive)
                        {
                            yield return null;
                        }

                        processing = true;
                    }
                    else
                    {
                        // show warning popup
                        PopUp_SelectRider riderPopup = PopUpHubLauncher.Instance.CreatePopUp(PopUpType.SelectRider) as PopUp_SelectRider;
                        // The coroutine waits until the rider popup stops processing its result.
                        riderPopup.disableOnExit = true;

                        while (riderPopup.IsProcessingResult)
                        {
                            yield return null;
                        }

                        // A null rider ID leaves this branch without starting.
                        if (riderPopup.ResultRiderId != null)
                        {
                            TeamDefinition prefTeam = AbstractEventTemplateController.PreferredTeam;
                            // Practice challenge engines, whose names start "practice", never
                            // start directly and always reach the confirmation popup.
                            bool isChallenge = FathomUtils.IsPracticeChallengeEngineGroup(eventData.eventEngineName);
                            if (FathomRiderSelectControler.VerifyTeamMatch(mapNode, prefTeam)
                                && isChallenge == false)
                            {
                                // A team match outside a challenge starts at once. It uses a
                                // ticket, closes the popups, changes rider and starts the event.
                                FathomUtils.LogSafeMetricEvent("EventStartPlay", "Event", eventData.eventDetailsKey);
                                TicketManager.UseTicket();

                                PopUpHubLauncher.Instance.ClosePopup(this);
                                PopUpHubLauncher.Instance.DestroyPopups();
                                ScreenActive = false;
                                PlayerInfo.singleton.ChangeRider(riderPopup.ResultRiderId, true);
                                TetraGameTournament.Instance.StartEvent(eventData);
                            }
                            else
                            {
                                // Only non-null for challenge engines; it picks the "Switch to"
                                // text over the "Show me" text when a preferred team is set.
                                string killResult = isChallenge ? EngineGroup.ENGINE_GROUP_FILE_NOT_FOUND : null;

                                YesNoPopupVO popupData = new YesNoPopupVO();

                                if (prefTeam != null)
                                {
                                    popupData.PopupIconSprite = prefTeam.Icon;
                                    popupData.PopupIconBackgroundColor = prefTeam.IconBackgroundColor;
                                }

                                if (killResult == EngineGroup.ENGINE_GROUP_FILE_NOT_FOUND && prefTeam != null)
                                {
                                    TeamUtils.TeamData team = TeamUtils.CreateOppositeTeamNonsense(prefTeam);
                                    popupData.YesButtonText = "Switch to " + team.teamName + "?";
                                }
                                else
                                {
                                    popupData.YesButtonText = "Show me " + mapNode.regionName + "?";
                                }
                                if (prefTeam != null)
                                    popupData.SubText = prefTeam.Name + " are best in the " + mapNode.regionName;
                                popupData.HeaderText = "Wrong Team!";
                                popupData.SubSubText = "Are you sure you want to use a ticket to move off this map?";
                                // The Yes choice repeats the direct start, less the popup closing,
                                // and adds the event to the data source when its guid is not there
                                // yet.
                                popupData.OnSelected += (selected, eventData1) =>
                                {
                                    if (selected)
                                    {
                                        FathomUtils.LogSafeMetricEvent("EventStartPlay", "Event", eventData.eventDetailsKey);
                                        TicketManager.UseTicket();

                                        PlayerInfo.singleton.ChangeRider(riderPopup.ResultRiderId, true);

                                        // The guid check keeps the event from being added twice.
                                        if (FathomDataManager.Instance.SpecialEventDataSource.GetEventByGuid(eventData.eventGuid) == null)
                                        {
                                            FathomDataManager.Instance.SpecialEventDataSource.AddEvent(eventData.eventGuid, eventData);
                                        }

                                        TetraGameTournament.Instance.StartEvent(eventData);
                                    }
                                };
                                PopUpHubLauncher.Instance.CreatePopUp(PopUpType.YesNoPopup, new object[] { popupData });
                            }
                        }

                        // The loop ends here whether or not a rider was chosen.
                        processing = false;
                    }
                }
                else
                {
                    FathomUtils.LogSafeMetricEvent("EventStartPlay", "Event", eventData.eventDetailsKey);

                    PopUpHubLauncher.Instance.ClosePopup(this);
                    PopUpHubLauncher.Instance.DestroyPopups();
                    ScreenActive = false;
                    processing = false;

                    // The opt-in data is read before playerRewards is cleared, so StartEvent still
                    // receives it.
                    SpecialEventData optInData = PopUpHubLauncher.Instance.playerRewards as SpecialEventData;

                    if (PopUpHubLauncher.Instance.playerRewards != null)
                    {
                        PopUpHubLauncher.Instance.playerRewards = null;
                    }

                    // The tournament is set to the event's engine before the event starts.
                    TetraGameTournament.Instance.SetTournament(mapNode.gameMode);
                    TetraGameTournament.Instance.StartEvent(optInData);
                    
                }
                while (TransitionScreenGO.Instance.IsTransitioning()) yield return null;

            }
        }
        TransitionScreenGO.Instance.FadeInFromBlack();

    }

	// Equip the default abilities
	public static void EquipDefaultAbilities() 
	{
		Debug.Log("EquipDefaultAbilities");
		// Collects the abilities the player lacks. Moonshot counts only when its feature is
		// enabled.
		List<string> abilityHaveToEquip = new List<string>();
		if (AbilitiesInfo.singleton.HasMoonshot == false && GlobalInventory.singleton.IsFeatureEnabled(FathomGlobalInventoryCollection.Feature.AbilityMoonshot))
		{
            abilityHaveToEquip.Add(AbilityCollectionManager.MOONSHOT_ABILITY_NAME);
		}
		if (AbilitiesInfo.singleton.HasMushroomBounce == false)
		{
            abilityHaveToEquip.Add(AbilityCollectionManager.MUSHROOM_BOUNCE_ABILITY_NAME);
		}
		if (AbilitiesInfo.singleton.HasDizzySpell == false)
		{
            abilityHaveToEquip.Add(AbilityCollectionManager.DIZZY_SPELL_ABILITY_NAME);
		}
        // Exactly one missing ability goes into slot 0. Missing none, two or three leaves slot 0
        // empty. For example, lacking only Mushroom Bounce puts it in slot 0.
        if (abilityHaveToEquip.Count == 1)
        {
			AbilitiesInfo.singleton.ChangeAbilityInSlot(abilityHaveToEquip[0], 0);
        }
        else
        {
            AbilitiesInfo.singleton.ChangeAbilityInSlot(AbilityCollectionManager.NO_ABILITY_ID, 0);
        }
		// Slots 1 and 2 are emptied in every case.
		AbilitiesInfo.singleton.ChangeAbilityInSlot(AbilityCollectionManager.NO_ABILITY_ID, 1);
		AbilitiesInfo.singleton.ChangeAbilityInSlot(AbilityCollectionManager.NO_ABILITY_ID, 2);
	}

	/// <summary>
	/// Appends to the list that CreatePopUpWindow resets each time the window opens.
	/// </summary>
	public void RankingSuccessful(RankingItem rank)
	{
		EventRankItems.Add(rank);
	}

	public void RankingFailed()
	{
		Debug.Log("Getting the event ranking failed.");
	}

	void RewardObjectsFinishedLoading()
	{
		// Leaves the notifier before counting, so a registration made by OnDisplayEvent counts
		// once.
		Notifier.RemoveListenerFromNotifier("RewardFinishedLoading", RewardObjectsFinishedLoading);
		this.rewardObjectsFromServer++;

        // With no news items, the count still rises, but no root changes and no fetch starts.
        if (NewsManager.newsItems.Count > 0)
        {
            // we weren't already loading
            if (waitingForCallbackRoot.activeInHierarchy == false)
            {
                eventListRoot.SetActive(false);
                eventDetailsRoot.SetActive(false);
                waitingForCallbackRoot.SetActive(true);
            }

            // Events are fetched only on the load that brings the count up to the target. Online,
            // the fetch succeeds into RefreshEventData or fails into OnRetrieveEventsFailure.
            // Offline, RefreshEventData runs at once.
            if (totalRewardObjects == rewardObjectsFromServer)
            {
				// Ask for our events from the server
				if (User.HavingConnection())
				{
					SpecialEventHandler.GetAllEvents(FathomDataManager.Instance.RefreshEventData, this.OnRetrieveEventsFailure);
				}
				else
				{
					// From here we need to natural flow through
					FathomDataManager.Instance.RefreshEventData();
				}
            }
        }
	}
}
