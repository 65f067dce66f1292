/*
 * Holds the player's tutorial stage, keeps it in PlayerPrefs and turns game and input events into
 * stage handling. Load reads per-stage prompt data from a JSON text resource, along with the saved
 * stage. Update writes the stage back whenever it differs from the saved value and, in scene index
 * 8, ramps the spline movers' speed modifier from zero to one. The static HandleTutorialStage
 * gates each call on a pending wait action and on the trigger stage, broadcasts
 * TUTORIAL_STAGE_CHANGED, creates the flow prefab of the trigger stage's mission and hides the
 * prompt. Pointer events are passed on by method name to the screen flows.
 */
using System;
using System.Collections.Generic;
using Cytera.Valrevex.Common.SEDFSM;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Tutorial Stages:
/// Tutorial manages all stage progression, tracking and dispatchs events to tutorial screens & vo stages.
/// <summary>
public partial class Tutorial : SingletonManager<Tutorial>, F_EventListener, ILoadable
{
    /// <summary>
    /// Members are saved as their int values in Save and Load, so renumbering a member changes
    /// which stage existing saved progress maps to.
    /// </summary>
    public enum TutorialStage
    {
        // No			    Device		Screens/Transitions
        Default = 0,        //Default
        TutorialStart = 50, //Tutorial Intro      2		0hT1V1	0sB (Scratch) RunAllRacerSelect vo_OpTut_Story_01 vo_OpTut_Story_02
        Track1Start = 100,  //Track 1 - Start    2		0hT2V1	0bL vo_OpTut_Track1_01 vo_OpTut_Track1_02
        TrackCollisionEnabled = 110,
        TrackCollisionComplete = 120,
        Track1End = 200,    //Track 1 - End		0hT3V1	0hC2	bL vo_OpTut_Track1_05
        Track2Start = 250,  //Track 2 - Start		0hT4V1	0bT0, 0bT1, 0bT2, 0bT3, 0bT5	 vo_OpTut_Track2_01 vo_OpTut_Track2_02
        Track2End = 300,    //Track 2 - End		0hT5V1	0hC3	bT1 bT2 bT3 bT5 bT0 vo_OpTut_Track2_04
        Track3Start = 350,  //Track 3 - Start		0hT6V1	0bA, 0bL vo_OpTut_Track3_01 vo_OpTut_Track3_02
        TrackMissile1 = 360,
        TrackMissile1Complete = 370,
        TrackMissile2 = 380,
        TrackMissile2Complete = 390,
        TrackBoost = 400,
        TrackBoostComplete = 410,
        Track3End = 450,    //Track 3 - End		0hT7V1	0hC4	bA bL   	 vo_OpTut_Game_Over_01 vo_OpTut_Game_Over_02 vo_OpTut_Track3_04
        PowerupIntro = 460,
        PowerupPurchase1 = 470,
        PowerupPurchase2 = 480,
        PowerupComplete = 490,
        Track4Start = 500,  //Track 4 - Start		0hT8V1	0bA, 0bT5 bL  vo_OpTut_Track4_01 vo_OpTut_Track4_02
        Track4End = 550,    //Track 4 - End		0hT9V1	0hC5	bA bT5 bL   	 vo_OpTut_Track4_03 vo_OpTut_Track4_04
        Track5Start = 850,  //Track 5 - Start		0hTaV1	0bA vo_OpTut_Track5_01 vo_OpTut_Track5_02
        Track5End = 900,    //Track 5 - End		0hTbV1	0hC6	bA vo_OpTut_Track5_03 vo_OpTut_Track5_04
        RiderIntro = 910,
        RiderPurchase = 920,
        RiderComplete = 930,
        Track6Start = 950,  //Track 6 - Start     0hTcV1  0bA, 0bT4, 0bT5  vo_OpTut_Track6_01, vo_OpTut_Track6_02                   vo_OpTut_Track6_04
        Track6End = 1000,   //Track 6 - End       0hTdV1  0hC7 bA, bT4, bT5         
        EndlessRunnerIntro = 1010,  //Endless Runner Intro 0hTeV1  0sER no nudge  vo_OptTut_ER_Intro_03, vo_OptTut_ER_Intro_04
        EndlessRunnerStart = 1050,  //Endless Runner Start 0hTfV1  0sE   vo_OpTut_ER_01
        EndlessRunnerEnd = 1100,  //Endless Runner Finish 0hTgV1  0sBH     vo_OpTut_ER_End_01
        WorldMapIntro = 1150,     //New intro screen for world map 0hThV1 0W   no code 
        WorldMapStart = 1200,     //Touch Levels
        WorldMapEnd = 1250,       //Select a Track
        Track7End = 1260,
        GliderIntro = 1300,
        GliderPurchase = 1310,
        GliderComplete = 1320,
        TutorialEnd = 10000  //Tutorial End		0h10V1	0hC3,0hCa,0hCb na bT1 bT2 bT3 bT4 bT5 bT0  vo_OpTut_End_01 vo_OpTut_End_02  vo_Tut_xtra_04
    }

    /// <summary>
    /// HandleTutorialStage compares a pending wait action with each trigger action; Default means
    /// nothing is pending.
    /// </summary>
    public enum TutorialAction
    {
        Default = 0,
        Up = 10,
        Left = 20,
        Down = 30,
        Right = 40,
        LeftRight = 50,
        Boost = 60,
        Missile = 70,
        DialogNoWait = 80,   // No need to wait for a player action that will advance the dialog
        DialogWithWait = 90,  // Need to wait for a player action to advance the dialog
        Skip = 100,
        SHOW_JUMP_PROMPT = 110
    }

    /// <summary>
    /// Localization ids of a stage's prompt, sent as the two string params of SHOW_TUTORIAL_PROMPT.
    /// </summary>
    public class TutorialStageData
    {
        public string titleID;
        public string descID;
    }

    public const string ENDLESS_RUNNER_TUTORIAL_COMPLTED = "EndlessRunnerTutorialCompleted";
    public const string PP_TUT_02 = "pp_tut_02";

    public const string TURN_OFF_BOOST_BUTTON = "turn_off_boost_button";
    public const string TURN_ON_BOOST_BUTTON = "turn_on_boost_button";
    public const string TUTORIAL_STAGE_CHANGED = "tutorial_stage_changed";
    public const string SHOW_TUTORIAL_PROMPT = "show_tutorial_prompt";
    public const string HIDE_TUTORIAL_PROMPT = "hide_tutorial_prompt";
    public const string CLOSE_WAITING_DIALOG_PROMPT = "close_tutorial_waiting_dialog_prompt";
    public const string TUTORIAL_BUMP = "tutorialBump";

    public const string LOCK_TUTORIAL_MOVEMENT = "lock_tutorial_movement";
    public const string UNLOCK_TUTORIAL_MOVEMENT = "unlock_tutorial_movement";

    public const string DISPLAY_TUTORIAL_MESSAGE = "DISPLAY_TUTORIAL_MESSAGE";

    // Properties used to slow down the car at the beginning of the tutorial
    private const float REWIND_SPEED = -180f;
    private const float REWIND_TIME = 0.2f;
    /// <summary>
    /// Update adds deltaTime / 3 each frame, so the speed modifier climbs from 0 to 1 in about
    /// three seconds.
    /// </summary>
    private const float ADJUST_SPEED_MODIFIER = 3f;

    private const string TUTORIAL_ASSETNAME = "tutorial_data";
    /// <summary>
    /// Filled only by Load and keyed by stage. SetTutorialPrompt sends nothing for a stage without
    /// an entry and needs Load to have run first.
    /// </summary>
    private Dictionary<TutorialStage, TutorialStageData> tutorialStageData;

    // Tracks north and south track collision for tutorial advancing
    private static bool isInTrackPhase = false;
    private static TutorialAction currentTutorialAction;

    private bool turningLeft;
    private bool turningRight;
    private bool enableAttacker;
    private bool enableBoost;
    private float tutorialSpeed;
    private bool endTutorialEarly;
    private TutorialStage currentStage = TutorialStage.Default;
    private GameObject tutorialAI; // Scary colliders
    private TutorialAIControl tutorialAIControl;
    private string levelId;

    private LoadResponse loadResponse;

    /// <summary>
    /// Static, so it outlives the instance. While it is not Default, HandleTutorialStage drops
    /// every call with another action; a call with the matching action clears it and goes on.
    /// </summary>
    private static TutorialAction waitForAction = TutorialAction.Default;

    public void ResetAttackerAndBoost()
    {
        enableAttacker = false;
        enableBoost = false;
    }

    /// <summary>
    /// Keeps a changed stage in the save and, in the tutorial's scene, brings the slowed car back
    /// up to speed.
    /// </summary>
    private void Update()
    {
        // With no saved key the default is Default, so a fresh player whose stage is still Default
        // is not written; any stage set through ForceSetStage or CurrentStage is persisted on the
        // next frame.
        if (PlayerPrefs.GetInt(PersistentDataManager.TUTORIAL_KEY, (int)TutorialStage.Default) != (int)currentStage)
        {
            Save();
        }

        // levelId is only set by Start in scene index 8, so elsewhere the speed ramp never runs.
        if (levelId == null)
        {
            return;
        }
        // At 60 fps a frame adds about 0.0167 / 3 ≈ 0.0056, reaching the cap of 1 after about 180
        // frames.
        tutorialSpeed = Mathf.Min(tutorialSpeed + Time.deltaTime / ADJUST_SPEED_MODIFIER, 1f);
        // The movers are searched every frame, so ones spawned during the ramp get the current
        // modifier too.
        foreach (SplineMover mover in FindObjectsOfType(typeof(SplineMover)))
        {
            mover.SetTutorialSpeedModifier(tutorialSpeed);
        }
    }

    //Unity hooks

    /// <summary>
    /// Ensure the broadcast event subscriptions are removed
    /// from this object's destroy event
    /// </summary>
    protected override void OnDestroy()
    {
        F_EventRouter.RemoveListener(TutorialScreenFlow.DISABLE_HAND_PTR, DisableHandPointer);
        F_EventRouter.RemoveListener(TurnInput.NO_LONGER_PARKED, GameStarted);
        F_EventRouter.RemoveListener(TutorialScreenFlow.CREATE_POINTER_ATTACHED_TO_TRANSFORM, DisplayPointerAttachedToTransform);
        F_EventRouter.RemoveListener(TutorialScreenFlow.CREATE_POINTER_ATTACHED_TO_WORLD_OBJECT, DisplayPointerAttachedToWorldObject);
        
        F_EventRouter.RemoveListener(DISPLAY_TUTORIAL_MESSAGE, DisplayTutorialMessage);
        F_EventRouter.RemoveListener(LockInput.LOCK_INPUT, LockTutorialMovement);
        F_EventRouter.RemoveListener(LockInput.UNLOCK_INPUT, UnlockTutorialMovement);
    }

    protected override void Start()
    {
        // Scene index 8 zeroes the speed so movers start still, sets levelId and registers the
        // listeners. Scene index 5 only sets both enable flags and the track phase flag, and any
        // other scene does neither.
        if (Application.loadedLevel == 8)
        {
            levelId = "0hS1";
            tutorialSpeed = 0f;
            Shader.SetGlobalFloat("_CycleTime", 0);

            RegisterEventListeners();
        }
        else if (Application.loadedLevel == 5)
        {
            enableBoost = true;
            enableAttacker = true;
            isInTrackPhase = true;
        }
    }

    /// <summary>
    /// Write-only; in scene index 8 Update keeps raising the value by its ramp afterwards, capped
    /// at 1.
    /// </summary>
    public static float TutorialSpeed
    {
        set
        {
            Tutorial.Instance.tutorialSpeed = value;
        }
    }

    /// <summary>
    /// Write-only; it changes the field without saving, and Update persists the new stage on the
    /// next frame.
    /// </summary>
    public static TutorialStage CurrentStage
    {
        set
        {
            Tutorial.Instance.currentStage = value;
        }
    }

    public static void ForceSetStage(TutorialStage newStage)
    {
        Tutorial.Instance.currentStage = newStage;
    }

    public static void ForceSetStage(string newStage)
    {
        // Enum.Parse takes a member name or a number string; an unknown name throws
        // ArgumentException and the stage is left unchanged.
        Tutorial.Instance.currentStage = (TutorialStage)Enum.Parse(typeof(TutorialStage), newStage);
    }

    // Added boolean flag to track if tutorial is in racing phase or track default phase
    public static bool IsInTrackPhase
    {
        set
        {
            isInTrackPhase = value;
        }
    }

    public void CreateTutorialAI()
    {
        // The object must keep the name TutorialAI: TutorialObstacle finds it by that name in
        // Awake and registers with its TutorialAIControl, so obstacles that wake before this runs
        // are not registered.
        tutorialAI = new GameObject("TutorialAI");
        tutorialAIControl = tutorialAI.AddComponent<TutorialAIControl>();
        tutorialAIControl.AddColliders();
    }

    // Use this for the last stage of the tutorial
    public static void AdvanceStage()
    {
        // A Default trigger stage passes the stage check in HandleTutorialStage whatever the
        // current stage is.
        HandleTutorialStage(TutorialAction.Default, TutorialStage.Default);
    }

    public static void HandleTutorialStage(TutorialAction triggerAction, TutorialStage triggerTutorialStage)
    {
        // Example: a DialogWithWait trigger whose stage has a mission sets the wait to
        // DialogNoWait. A later Right call then returns here, and a DialogNoWait call clears the
        // wait and continues.
        if (waitForAction != TutorialAction.Default)
        {
            if (waitForAction != triggerAction)
            {
                return;
            }

            waitForAction = TutorialAction.Default;
        }

        TutorialStage cacheStage = Tutorial.Instance.currentStage;

        // Goes on when the trigger matches the current stage, when the trigger is Default, or for
        // a Track1Start trigger when the game_ended stat is 1. With the current stage at
        // Track2Start, a Track1Start trigger passes only through the game_ended case.
        if ((Tutorial.Instance.currentStage == triggerTutorialStage || triggerTutorialStage == TutorialStage.Default)
            || (PlayerProfileManager.Instance.ActiveProfile.PlayerStats.GetStat("game_ended") == 1f && triggerTutorialStage == TutorialStage.Track1Start))
        {
            Debug.Log("action called " + triggerAction + "!!! and " + Tutorial.Instance.currentStage.ToString());

            // By this point a matching wait action has already been cleared, so a Track1Start call
            // dropped here during a video or dialog lock still uses it up.
            if ((VideoAnimationManager.IsPlaying || TutorialScreenFlow.DIALOG_LOCK) && triggerTutorialStage == TutorialStage.Track1Start)
            {
                return;
            }

            currentTutorialAction = triggerAction;

            //Get all listeners to update UI
            EventParamsInfo epi = new EventParamsInfo();
            epi.eventType = TUTORIAL_STAGE_CHANGED;
            // Listeners get the stage as an int in intParam1.
            epi.intParam1 = (int)Tutorial.Instance.currentStage;
            F_EventRouter.SendEvent(epi);

            // The mission is looked up by the trigger stage, not the current one.
            Mission<TutorialManager> tutorialMission = TutorialManager.Instance.GetMission(triggerTutorialStage);
            if (tutorialMission != null)
            {
                if (tutorialMission.Data.flowPrefab != "")
                {
					Resources.Load(tutorialMission.Data.flowPrefab);
					F_ObjectUtils.CreateRallaniaObject(tutorialMission.Data.flowPrefab, new GameObject(tutorialMission.Name));
                }
                else
                {
                    Debug.LogError("Analytics or flow is null!");
                }

                // The wait is armed only when the trigger stage has a mission.
                if (triggerAction == TutorialAction.DialogWithWait)
                {
                    waitForAction = TutorialAction.DialogNoWait;
                }
            }

            // For the end of the tutorial
            Tutorial.Instance.SetTutorialPrompt(false);

            Debug.Log("Someone is advancing the stage?!");

            Debug.Log("move stage from " + cacheStage + " to " + Tutorial.Instance.currentStage);

            DisplayUtils.LastDisplayLevelId = null;
        }
    }

    /// <summary>
    /// Showing sends the current stage's title and description ids, and hiding sends the bare hide
    /// event. Both send nothing for a stage without data.
    /// </summary>
    private void SetTutorialPrompt(bool setActive, TutorialAction triggerAction = TutorialAction.Default, TutorialStage triggerTutorialStage = TutorialStage.Default)
    {
        string eventType;

        if (setActive)
        {
            eventType = SHOW_TUTORIAL_PROMPT;
            if (tutorialStageData.ContainsKey(Tutorial.Instance.currentStage))
            {
                tutorialStageData[Tutorial.Instance.currentStage].titleID = tutorialStageData[Tutorial.Instance.currentStage].titleID;
                tutorialStageData[Tutorial.Instance.currentStage].descID = tutorialStageData[Tutorial.Instance.currentStage].descID;

                EventParamsInfo epi = new EventParamsInfo();
                epi.eventType = eventType;
                epi.stringParam1 = tutorialStageData[Tutorial.Instance.currentStage].titleID;
                epi.stringParam2 = tutorialStageData[Tutorial.Instance.currentStage].descID;
                F_EventRouter.SendEvent(epi);
            }
        }
        else
        {
            eventType = HIDE_TUTORIAL_PROMPT;
            if (tutorialStageData.ContainsKey(currentStage))
            {
                EventParamsInfo epi = new EventParamsInfo();
                epi.eventType = eventType;
                F_EventRouter.SendEvent(epi);
            }
        }
    }

    public static void HandleTutorialCollision()
    {
        HandleTutorialStage(TutorialAction.Default, TutorialStage.Default);
    }

    private void RegisterEventListeners()
    {
        F_EventRouter.RegisterListener(DISPLAY_TUTORIAL_MESSAGE, DisplayTutorialMessage);
        F_EventRouter.RegisterListener(LockInput.LOCK_INPUT, LockTutorialMovement);
        F_EventRouter.RegisterListener(LockInput.UNLOCK_INPUT, UnlockTutorialMovement);

        // Link our Pupil game components to the tutorial.
        F_EventRouter.RegisterListener(TurnInput.NO_LONGER_PARKED, GameStarted);

        // subscribe to TutorialScreenFlow events
        F_EventRouter.RegisterListener(TutorialScreenFlow.DISABLE_HAND_PTR, DisableHandPointer);

        F_EventRouter.RegisterListener(TutorialScreenFlow.CREATE_POINTER_ATTACHED_TO_TRANSFORM, DisplayPointerAttachedToTransform);

        F_EventRouter.RegisterListener(TutorialScreenFlow.CREATE_POINTER_ATTACHED_TO_WORLD_OBJECT, DisplayPointerAttachedToWorldObject);
    }

    /// <summary>
    /// A tutorial message shows the current stage's prompt; the screen flows show their dialog
    /// for it themselves.
    /// </summary>
    private void DisplayTutorialMessage(EventParamsInfo epi)
    {
        SetTutorialPrompt(true);
    }

    /// <summary>
    /// The hand pointers belong to the screen flows: these three hand the events on to every flow
    /// in the scene.
    /// </summary>
    private void DisableHandPointer(EventParamsInfo epi)
    {
        HandToScreenFlows("DisableHandPointer", epi);
    }

    private void DisplayPointerAttachedToTransform(EventParamsInfo epi)
    {
        HandToScreenFlows("DisplayPointerAttachedToTransform", epi);
    }

    private void DisplayPointerAttachedToWorldObject(EventParamsInfo epi)
    {
        HandToScreenFlows("DisplayPointerAttachedToWorldObject", epi);
    }

    private void HandToScreenFlows(string handler, EventParamsInfo epi)
    {
        // Only active objects are found, so an inactive flow misses the event.
        foreach (TutorialScreenFlow flow in FindObjectsOfType(typeof(TutorialScreenFlow)))
        {
            // SendMessage calls by name, so the strings above must match TutorialScreenFlow
            // methods; with no receiver, Unity logs an error by default.
            flow.SendMessage(handler, epi);
        }
    }

    private void LockTutorialMovement(EventParamsInfo epi)
    {
        // Car.MinimumAngle is zeroed in every case, before the mission check.
        Car.MinimumAngle = 0;

        Mission<TutorialManager> currentMission = TutorialManager.Instance.GetMission(this.currentStage);
        if (currentMission != null)
        {
            GameObject missionPrefab = currentMission.GetMissionPrefab<CollisionLockMissionComponent>();
            if (missionPrefab != null)
            {
                CollisionLockMissionComponent lockComp = missionPrefab.GetComponent<CollisionLockMissionComponent>();

                // The CollisionLockMissionComponent on the current stage's mission picks the
                // locked direction: Right, Left or both. Any other action, or a missing mission or
                // prefab, locks nothing.
                switch (lockComp.requiredAction)
                {
                    case TutorialAction.Right: { turningRight = true; TurnInput.TurnLockRight = true; break; }
                    case TutorialAction.Left: { turningLeft = true; TurnInput.TurnLockLeft = true; break; }
                    case TutorialAction.LeftRight: { turningLeft = true; turningRight = true; TurnInput.TurnLockLeft = true; TurnInput.TurnLockRight = true; break; }
                    default: break;
                }
            }
        }
    }

    private void UnlockTutorialMovement(EventParamsInfo epi)
    {
        // Unlock clears both directions, whichever were locked.
        turningLeft = false;
        turningRight = false;

        TurnInput.TurnLockLeft = false;
        TurnInput.TurnLockRight = false;
    }

    private void BeginChangeLaneEvent(EventParamsInfo epi)
    {
        // Starting a turn in a locked direction sends UNLOCK_TUTORIAL_MOVEMENT.
        if (epi.eventType == TurnInput.TURN_CLICK_RIGHT_BEGIN && turningRight)
        {
            EventParamsInfo e = new EventParamsInfo();
            e.eventType = UNLOCK_TUTORIAL_MOVEMENT;
            F_EventRouter.SendEvent(e);
        }
        else if (epi.eventType == TurnInput.TURN_CLICK_LEFT_BEGIN && turningLeft)
        {
            EventParamsInfo e = new EventParamsInfo();
            e.eventType = UNLOCK_TUTORIAL_MOVEMENT;
            F_EventRouter.SendEvent(e);
        }
    }

    private void EndChangeLaneEvent(EventParamsInfo epi)
    {
        if (epi.eventType == TurnInput.TURN_CLICK_RIGHT_END && turningRight)
        {
            // Ending a turn in a locked direction triggers the current stage with that action, so
            // only the wait gate can stop it.
            HandleTutorialStage(TutorialAction.Right, this.currentStage);
        }
        else if (epi.eventType == TurnInput.TURN_CLICK_LEFT_END && turningLeft)
        {
            HandleTutorialStage(TutorialAction.Left, this.currentStage);
        }
    }

    private void SwipeUp(EventParamsInfo epi)
    {
        // The swipe, boost and missile handlers all pass the current stage, which always meets the
        // stage check; only a pending wait action can drop them.
        HandleTutorialStage(TutorialAction.Up, this.currentStage);
    }

    private void SwipeDown(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Down, this.currentStage);
    }

    private void SwipeLeft(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Left, this.currentStage);
    }

    private void SwipeRight(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Right, this.currentStage);
    }

    private void UseBoost(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Boost, this.currentStage);
    }

    private void UseMissile(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Missile, this.currentStage);
    }

    private void CloseTutorialPromptDialog(EventParamsInfo epi)
    {
        // At Track3Start or Track6Start in the track phase, the prompt is shown and tutorialAI is
        // turned on, which needs CreateTutorialAI to have run.
        if ((isInTrackPhase && currentStage == TutorialStage.Track3Start) || (isInTrackPhase && currentStage == TutorialStage.Track6Start))
        {
            SetTutorialPrompt(true);
            tutorialAI.SetActive(true);
        }

        switch (currentStage)
        {
            case TutorialStage.Track1Start:
                SetTutorialPrompt(true);
                break;
        }

        // The handler removes itself, so it acts once per registration.
        F_EventRouter.RemoveListener(CLOSE_WAITING_DIALOG_PROMPT, CloseTutorialPromptDialog);
    }

    private void CompleteEndlessRunner(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Default, TutorialStage.EndlessRunnerStart);
    }

    private void GameEnded(EventParamsInfo epi)
    {
        if(!RacerSelectScreen.CheckIfGameStartedWithMarv())
        {
            HandleTutorialStage(TutorialAction.Default, TutorialStage.Track1Start);
            // The lock is cleared after the call, so the call above still sees the old lock: a set
            // lock drops this Track1Start, and later ones go through.
            TutorialScreenFlow.DIALOG_LOCK = false;
        }
    }

    private void GameStarted(EventParamsInfo epi)
    {
        HandleTutorialStage(TutorialAction.Default, TutorialStage.Track1Start);
        // Same order as GameEnded: the trigger sees the old DIALOG_LOCK, which is cleared
        // afterwards.
        TutorialScreenFlow.DIALOG_LOCK = false;
    }

    private void RaceWon(EventParamsInfo epi)
    {
        // Only a victory advances; any other result leaves the stage.
        if (GameSummaryController.CurrentGameResult == GameResult.Victory)
        {
            HandleTutorialStage(TutorialAction.Default, this.currentStage);
        }
    }

    public void Load()
    {
        loadResponse = new LoadResponse();
        // The tutorial_data resource must exist as a TextAsset: the as-cast gives null otherwise,
        // and reading text throws.
        TextAsset jsonKeyAsset = Resources.Load(TUTORIAL_ASSETNAME) as TextAsset;
        var strKeyData = jsonKeyAsset.text;
        JSONNode node = JSONNode.Parse(strKeyData);
        node.ToDictionary(ref tutorialStageData);
        // A missing key loads as Default.
        currentStage = (TutorialStage)PlayerPrefs.GetInt(PersistentDataManager.TUTORIAL_KEY, (int)TutorialStage.Default);
        SetLoadResponse(true, true, "Tutorial: " + tutorialStageData.Count + " stages");
    }

    private void Save()
    {
        PlayerPrefs.SetInt(PersistentDataManager.TUTORIAL_KEY, (int)currentStage);
        // PlayerPrefs.Save writes the prefs to disk now rather than on quit.
        PlayerPrefs.Save();
    }

    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        // loadResponse is created in Load, so this needs Load to have run.
        loadResponse.NotifyOfCompletion(loadComplete, success, message);
    }
}
