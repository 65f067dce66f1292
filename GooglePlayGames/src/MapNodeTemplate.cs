/*
 * Draws one node of the world drum from its MapNodeDefinition. Init hides every variant, finds the
 * node waiting on this one, then shows one variant (gate, boss, race, progression, story or coming
 * soon), with shaders and button states taken from MapNodeGraph's open, complete and acknowledged
 * checks. Challenge buttons start the race through StartGame; a story tap may first load the
 * node's comic, then opens PreGameGOPopup. Awake must run before Init, since ShowStoryNodeTeam
 * reads the team map Awake builds. EventDispatcher events rebuild the node when it or its
 * prerequisite changes and run the gate unlock, which the static unlockingGate limits to one gate
 * at a time.
 */
using System.Collections.Generic;
using UnityEngine;
public class MapNodeTemplate : BaseMonoBehaviour, F_EventListener
{
    /// <summary>
    /// MapNodeGraph.CompleteNode dispatches this for each node that names the completed node as its
    /// prerequisite; every template hears it, and HandleGateUnlock acts only for its own open gate.
    /// </summary>
    public const string LOCK_STATUS_CHANGED = "NodeLockStatusChanged";
    private const string SHADER_UNLOCKED = "Mobile/Unlit (Supports Lightmap)";
    private const string SHADER_LOCKED = "Mobile/Unlit Lightmap BW";
    /// <summary>
    /// Times are in seconds. UNLOCK_ROTATE_SPEED is in turns per second: Update multiplies it by
    /// 360, so 0.25 gives 90 degrees a second. Callers multiply SHAKE_INTENSITY by 10, so
    /// iTween.ShakeRotation gets 3 on each axis.
    /// </summary>
    private const float GATE_UNLOCK_DELAY = 1.25f;
    private const float SHAKE_INTENSITY = 0.3f;
    private const float SHAKE_DURATION = 0.8f;
    private const float UNLOCK_DURATION = 2f;
    private const float UNLOCK_ROTATE_SPEED = 0.25f;
    /// <summary>
    /// Static, so every template shares it: it is set while one gate's unlock animation runs,
    /// HandleGateUnlock refuses any other gate meanwhile, and Update turns the art of each shown
    /// gate whose unlock flow is not complete.
    /// </summary>
    public static bool unlockingGate;
    /// <summary>
    /// Set by Init and kept, with the two gate objects passed in, for the rebuilds that
    /// OnStatusChanged triggers.
    /// </summary>
    private MapNodeDefinition nodeDefinition;
    private GameObject gateArtObject;
    private GameObject gateUnlockFxObject;
    [SerializeField]
    private WorldDrumNodeContainer storyRoot;
    [SerializeField]
    private F_Button storyButton;
    [SerializeField]
    private WorldDrumNodeContainer progressionRoot;
    [SerializeField]
    private F_Button progressionButton;
    [SerializeField]
    private GameObject gateRoot;
    [SerializeField]
    private F_Button gateButton;
    [SerializeField]
    private GameObject gateInner;
    [SerializeField]
    private WorldDrumNodeContainer raceRoot;
    [SerializeField]
    private F_Button raceButton;
    [SerializeField]
    private WorldDrumNodeContainer bossRoot;
    [SerializeField]
    private F_Button bossButton;
    [SerializeField]
    private GameObject frontLineRoot;
    [SerializeField]
    private GameObject attractionParticle;
    /// <summary>
    /// Set by every variant except coming soon to the level context that node plays in.
    /// </summary>
    private LevelInit.LevelContext context;
    [SerializeField]
    private List<GameObject> progressStars;
    [SerializeField]
    private GameObject progressStarsRoot;
    [SerializeField]
    private GameObject storyNodeLongShots;
    [SerializeField]
    private GameObject storyNodeGuardians;
    [SerializeField]
    private GameObject storyNodeFireAndIce;
    [SerializeField]
    private GameObject storyNodeWildOnes;
    [SerializeField]
    private GameObject storyNodeTroublemakers;
    [SerializeField]
    private GameObject storyNodeOutlaws;
    [SerializeField]
    private GameObject storyNodeTheForgotten;
    [SerializeField]
    private GameObject storyNodeDefault;
    [SerializeField]
    private GameObject raceNodeDefault;
    /// <summary>
    /// Degrees added to the direction towards the next node when Update turns the progression
    /// marker.
    /// </summary>
    [SerializeField]
    private float progressionAngleOffset;
    /// <summary>
    /// OnStory saves the input state here before a comic loads, and ComicLoaded restores it.
    /// </summary>
    private bool wasInputPreviouslyAllowed;
    private PopUp_Waiting loadingPopup;
    /// <summary>
    /// Built in Awake. The keys are team IDs in the form route.Team.ID gives them, and each value
    /// is that team's story node art.
    /// </summary>
    private Dictionary<string, GameObject> storyNodeTeamObjects;
    /// <summary>
    /// CacheNextNode fills both. The transform stays null when no active scene object carries the
    /// next node's name, and then Update leaves the marker alone.
    /// </summary>
    private MapNodeDefinition nextNodeDef;
    private Transform nextNodeTransform;
    [SerializeField]
    private GameObject comingSoonIcon;
    [SerializeField]
    private GameObject raceFlagsContainer;
    /// <summary>
    /// True once the gate shows open, either because the save already acknowledged it or because
    /// the unlock animation finished. It stops the turning in Update and blocks a second unlock.
    /// </summary>
    private bool firstGateUnlockFlowComplete;
    /// <summary>
    /// The drum's radius at scale 1, set on the prefab.
    /// </summary>
    public float UnscaledRadius;
    /// <summary>
    /// The progression, race and boss buttons share OnChallenge. OnDestroy removes the listeners
    /// added here.
    /// </summary>
    public void Awake()
    {
        base.Awake();
        // A team ID missing from this map falls back to the default story art in
        // ShowStoryNodeTeam.
        storyNodeTeamObjects = new Dictionary<string, GameObject>
        {
            { "LongShots", storyNodeLongShots },
            { "Guardians", storyNodeGuardians },
            { "FireAndIce", storyNodeFireAndIce },
            { "WildOnes", storyNodeWildOnes },
            { "Troublemakers", storyNodeTroublemakers },
            { "Outlaws", storyNodeOutlaws },
            { "TheForgotten", storyNodeTheForgotten }
        };
        storyButton.OnClick = OnStory;
        progressionButton.OnClick = OnChallenge;
        raceButton.OnClick = OnChallenge;
        bossButton.OnClick = OnChallenge;
        gateButton.OnClick = OnGate;
        EventDispatcher.Instance.AddEventListener(EventDispatcher.NODE_STATUS_CHANGED, OnStatusChanged);
        EventDispatcher.Instance.AddEventListener(LOCK_STATUS_CHANGED, HandleGateUnlock);
    }

    /// <summary>
    /// Can run more than once, because OnStatusChanged calls it again with the stored values.
    /// DeactivateAll clears the previous variant first. CacheNextNode must come before the branch,
    /// because a gate with no next node shows as coming soon.
    /// </summary>
    public void Init(MapNodeDefinition nodeDefinition, GameObject gateArtObject, GameObject gateUnlockFxObject)
    {
        this.nodeDefinition = nodeDefinition;
        this.gateArtObject = gateArtObject;
        this.gateUnlockFxObject = gateUnlockFxObject;
        DeactivateAll();
        CacheNextNode();

        // What the node is comes from the map: a gate names its art, a challenge set makes a story,
        // and the game mode tells races, bosses and progression challenges apart.
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        // Checked in this order, so gate art wins over any game mode, and the challenge set
        // decides only when no mode matched. Anything left over shows as coming soon.
        if (!string.IsNullOrEmpty(nodeDefinition.gateAssetPath))
        {
            InitAsGate(gateArtObject, gateUnlockFxObject, nextNodeDef == null);
        }
        else if (nodeDefinition.gameMode == "boss")
        {
            InitAsBoss();
        }
        else if (nodeDefinition.gameMode == "race")
        {
            // An open race also shows its race flags.
            if (open)
                InitAsUnlockedRace();
            else
                InitAsRace();
        }
        else if (nodeDefinition.gameMode == "progression")
        {
            InitAsProgression();
        }
        else if (nodeDefinition.ChallengeSet != null && !string.IsNullOrEmpty(nodeDefinition.ChallengeSet.Id))
        {
            InitAsStory();
        }
        else
        {
            InitAsNodeComingSoon();
        }

        // The front line is the furthest open node; the attraction marks an open node not yet visited.
        ToggleFrontLineState(open && !MapNodeGraph.IsNodeComplete(nodeDefinition));
        // A save with no accessed list yet counts every open node as unvisited.
        List<string> accessed = PlayerInfo.Instance.accessedNodes;
        ToggleAttractionState(open && (accessed == null || !accessed.Contains(nodeDefinition.name)));
    }

    /// <summary>
    /// Scans the nodes of every sector; when several name this node as their prerequisite, the last
    /// one scanned is kept. GameObject.Find only finds active objects.
    /// </summary>
    private void CacheNextNode()
    {
        // The next node is the one that needs this one complete; its object on the drum is named
        // after it.
        nextNodeDef = null;
        nextNodeTransform = null;
        foreach (SectorDefinition sector in WorldDrumDefinitionManager.Instance.sectorDefinitionArray)
        {
            foreach (MapNodeDefinition node in sector.nodeDefs)
            {
                if (node.prequisiteStoryComplete == nodeDefinition.name)
                    nextNodeDef = node;
            }
        }
        if (nextNodeDef != null)
        {
            GameObject nextNode = GameObject.Find("Node_" + nextNodeDef.name);
            if (nextNode != null)
                nextNodeTransform = nextNode.transform;
        }
    }

    private void Update()
    {
        // The progression marker points at the next node.
        if (nextNodeTransform != null && progressionRoot.gameObject.activeSelf)
        {
            Vector3 toNext = nextNodeTransform.position - transform.position;
            // Atan2(y, x) is the angle from the positive x axis. A next node straight above gives
            // (0, 1), which is 90 degrees, plus progressionAngleOffset, applied as a z rotation.
            progressionRoot.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(toNext.y, toNext.x) * Mathf.Rad2Deg + progressionAngleOffset);
        }
        // The gate's art turns while it unlocks.
        if (unlockingGate && gateRoot.activeSelf && !firstGateUnlockFlowComplete)
        {
            // 0.25 × 360 × deltaTime turns the art 90 degrees a second, a full turn every 4
            // seconds.
            gateArtObject.transform.Rotate(0f, 0f, UNLOCK_ROTATE_SPEED * 360f * Time.deltaTime);
        }
    }

    private void OnStatusChanged(EventParamsInfo epi)
    {
        // This node, or the one it waits for, changed: show it again.
        MapNodeDefinition changed = (MapNodeDefinition)epi.GetParam("nodeDefinition", typeof(MapNodeDefinition));
        // Matched by name. CompleteNode sends this event for the completed node, so a node waiting
        // on it redraws here as open.
        if (nodeDefinition != null && changed != null && (changed.name == nodeDefinition.name || changed.name == nodeDefinition.prequisiteStoryComplete))
        {
            Init(nodeDefinition, gateArtObject, gateUnlockFxObject);
        }
    }

    /// <summary>
    /// Reuses the story root, showing the default art in the locked shader. The story button is
    /// swapped to OnComingSoon, and InitAsStory swaps it back on a later rebuild.
    /// </summary>
    private void InitAsNodeComingSoon()
    {
        comingSoonIcon.SetActive(true);
        storyRoot.gameObject.SetActive(true);
        storyButton.OnClick = OnComingSoon;
        ShowStoryNodeTeam(null, storyNodeDefault, Shader.Find(SHADER_LOCKED));
    }

    /// <summary>
    /// The gate objects are the same ones Init stored. comingSoon is true when no node waits on
    /// this gate.
    /// </summary>
    private void InitAsGate(GameObject gateArtObject, GameObject gateUnlockFxObject, bool comingSoon)
    {
        gateRoot.SetActive(true);
        // The cast gives the conditional a delegate type, which two bare method groups lack.
        gateButton.OnClick = comingSoon ? (System.Action<F_Button>)OnComingSoon : OnGate;
        comingSoonIcon.SetActive(comingSoon);

        // An open gate the player has not seen open yet still shows closed until it unlocks.
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        // For example, open but not yet acknowledged: the inner gate stays shown, the unlock
        // effect stays hidden and the flow is not complete, so a tap or LOCK_STATUS_CHANGED plays
        // the unlock.
        bool shownOpen = open && MapNodeGraph.IsNodeAcknowledged(nodeDefinition);
        gateInner.SetActive(!shownOpen);
        gateArtObject.SetActive(true);
        gateUnlockFxObject.SetActive(shownOpen);
        firstGateUnlockFlowComplete = shownOpen;
        context = LevelInit.LevelContext.Singleplayer;
    }

    private void InitAsUnlockedRace()
    {
        InitAsRace();
        raceFlagsContainer.SetActive(true);
    }

    /// <summary>
    /// A locked race shows in the locked shader with a button that is not interactive; SetUpStars
    /// shows its stars only once it is open.
    /// </summary>
    private void InitAsRace()
    {
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        raceRoot.gameObject.SetActive(true);
        raceNodeDefault.SetActive(true);
        raceButton.interactive = open;
        raceRoot.meshRenderer.material.shader = Shader.Find(open ? SHADER_UNLOCKED : SHADER_LOCKED);
        context = LevelInit.LevelContext.Singleplayer;
        SetUpStars();
    }

    /// <summary>
    /// Boss nodes get no stars.
    /// </summary>
    private void InitAsBoss()
    {
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        bossRoot.gameObject.SetActive(true);
        bossButton.interactive = open;
        bossRoot.meshRenderer.material.shader = Shader.Find(open ? SHADER_UNLOCKED : SHADER_LOCKED);
        context = LevelInit.LevelContext.Boss;
    }

    /// <summary>
    /// Only the chosen object, among the team objects and the default object, ends up active. The
    /// shader goes to every renderer under the chosen art, inactive ones included, so the art
    /// matches the root's locked or unlocked look.
    /// </summary>
    private void ShowStoryNodeTeam(string teamName, GameObject defaultNodeObj, Shader shader)
    {
        // The team's own node art, or the default one for a team without art.
        GameObject teamNode;
        if (teamName == null || !storyNodeTeamObjects.TryGetValue(teamName, out teamNode))
            teamNode = defaultNodeObj;
        foreach (GameObject teamObject in storyNodeTeamObjects.Values)
            teamObject.SetActive(teamObject == teamNode);
        defaultNodeObj.SetActive(teamNode == defaultNodeObj);
        foreach (Renderer teamRenderer in teamNode.GetComponentsInChildren<Renderer>(true))
            teamRenderer.material.shader = shader;
    }

    /// <summary>
    /// The button handler is set again because InitAsNodeComingSoon may have replaced it on an
    /// earlier Init. A route without teams passes null, which gives the default art.
    /// </summary>
    private void InitAsStory()
    {
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        Shader shader = Shader.Find(open ? SHADER_UNLOCKED : SHADER_LOCKED);
        storyRoot.gameObject.SetActive(true);
        storyButton.OnClick = OnStory;
        storyButton.interactive = open;
        storyRoot.meshRenderer.material.shader = shader;
        TeamRouteDefinition route = nodeDefinition.GetRoute();
        ShowStoryNodeTeam(route.HasTeams() ? route.Team.ID : null, storyNodeDefault, shader);
        context = LevelInit.LevelContext.StoryMission;
        SetUpStars();
    }

    private void InitAsProgression()
    {
        bool open = MapNodeGraph.IsNodeOpen(nodeDefinition);
        progressionRoot.gameObject.SetActive(true);
        progressionButton.interactive = open;
        progressionRoot.meshRenderer.material.shader = Shader.Find(open ? SHADER_UNLOCKED : SHADER_LOCKED);
        context = LevelInit.LevelContext.ChallengeMission;
        SetUpStars();
    }

    private void OnGate(F_Button button)
    {
        // A closed gate shakes; an open one the player has not seen open unlocks now.
        if (!MapNodeGraph.IsNodeOpen(nodeDefinition))
        {
            iTween.ShakeRotation(gateRoot, Vector3.one * SHAKE_INTENSITY * 10f, SHAKE_DURATION);
        }
        else if (!firstGateUnlockFlowComplete)
        {
            // Calls the same handler the event uses, so the same guards apply.
            HandleGateUnlock(new EventParamsInfo().Add("nodeDefinition", nodeDefinition));
        }
    }

    /// <summary>
    /// A coming-soon tap only clicks and shakes the icon.
    /// </summary>
    private void OnComingSoon(F_Button button)
    {
        AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
        iTween.ShakeRotation(comingSoonIcon, Vector3.one * SHAKE_INTENSITY * 10f, SHAKE_DURATION);
    }

    private void OnNode()
    {
        // The node's track opens in the pre-game popup, from which the player dashes.
        AddNodeToAccessedList();
        ToggleAttractionState(false);
        // Marking the node accessed first keeps the attraction off on later Inits too.
        GuiManager.OpenPopUp(typeof(PreGameGOPopup), false, nodeDefinition, false);
    }

    private void InitAi()
    {
        // The node's data gives no difficulty, so the racers keep GameManager's.
    }

    /// <summary>
    /// A locked node ignores the tap and plays no sound.
    /// </summary>
    private void OnChallenge(F_Button button)
    {
        if (!MapNodeGraph.IsNodeOpen(nodeDefinition))
            return;
        AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
        StartGame();
    }

    private void OnStory(F_Button button)
    {
        if (!MapNodeGraph.IsNodeOpen(nodeDefinition))
            return;
        AudioScript.Instance.PlaySFX(FishingSFX.CLICK_BUTTON);
        // A story node shows its comic the first time; input waits while it loads.
        List<string> watched = PlayerInfo.Instance.watchedComics;
        // Comics are tracked by node name, so a node whose comic was watched goes straight to the
        // popup.
        if (watched != null && watched.Contains(nodeDefinition.name))
        {
            OnNode();
            return;
        }
        // The wait popup and the disabled input hold until ComicLoaded, which restores the input
        // state saved here.
        loadingPopup = (PopUp_Waiting)PopUpService.Instance.Create(PopupType.WAIT);
        wasInputPreviouslyAllowed = GameState.WORLD_DRUM.inputEnabled;
        GameState.WORLD_DRUM.SetInputEnabled(false);
        ComicLoader.LoadComic(nodeDefinition.name, ComicLoaded);
    }

    private void ComicLoaded(GameObject comic)
    {
        if (loadingPopup != null)
            PopUpService.Instance.Remove(PopupType.WAIT, PopUpService.RemoveModeMask.IMMEDIATE_FADE);
        loadingPopup = null;
        GameState.WORLD_DRUM.SetInputEnabled(wasInputPreviouslyAllowed);

        // A null comic is not recorded as watched, so the next tap tries to load it again. Either
        // way the popup opens.
        if (comic != null)
        {
            Instantiate(comic);
            PlayerInfo player = PlayerInfo.Instance;
            if (player.watchedComics == null)
                player.watchedComics = new List<string>();
            player.watchedComics.Add(nodeDefinition.name);
            DashApplication.SaveData();
        }
        OnNode();
    }

    private void StartGame()
    {
        // The node is remembered as the one last played, so its completion can be credited.
        InitAi();
        EquipDefaultAbilities();
        AddNodeToAccessedList();
        Settings settings = PersistentDataManager.settings;
        // Attempts count up for repeated plays of the same node. If this node was last played with
        // a count of 2, the count becomes 3; any other node resets it to 1. Settings are saved
        // before the race starts.
        settings.lastPlayedAttemptCount = settings.lastPlayedNode == nodeDefinition.name ? settings.lastPlayedAttemptCount + 1 : 1;
        settings.lastPlayedNode = nodeDefinition.name;
        PersistentDataManager.SaveSettings();
        GameManager.Instance.StartRace();
    }

    public static void EquipDefaultAbilities()
    {
        SpecialEventsGOPopup.EquipDefaultAbilities();
    }

    /// <summary>
    /// For example, 3 missions with 2 in the completed list light the first two stars. Stars beyond
    /// the count of progressStars are not shown, and the whole row hides while the node is locked.
    /// </summary>
    private void SetUpStars()
    {
        // One star a mission of the challenge set completed.
        List<string> completed = PlayerInfo.Instance.completedMissions;
        int stars = 0;
        if (nodeDefinition.ChallengeSet != null && completed != null)
        {
            foreach (Mission mission in nodeDefinition.ChallengeSet.Missions)
            {
                if (completed.Contains(mission.Name))
                    stars++;
            }
        }
        progressStarsRoot.SetActive(MapNodeGraph.IsNodeOpen(nodeDefinition));
        for (int i = 0; i < progressStars.Count; i++)
            progressStars[i].SetActive(i < stars);
    }

    /// <summary>
    /// Hides every variant root and marker so that only the variant Init picks comes back. Gate
    /// art, the unlock effect and team art are set by the variant that uses them.
    /// </summary>
    private void DeactivateAll()
    {
        storyRoot.gameObject.SetActive(false);
        progressionRoot.gameObject.SetActive(false);
        gateRoot.SetActive(false);
        raceRoot.gameObject.SetActive(false);
        bossRoot.gameObject.SetActive(false);
        frontLineRoot.SetActive(false);
        attractionParticle.SetActive(false);
        progressStarsRoot.SetActive(false);
        comingSoonIcon.SetActive(false);
        raceFlagsContainer.SetActive(false);
        raceNodeDefault.SetActive(false);
    }

    private void HandleGateUnlock(EventParamsInfo epi)
    {
        // Only this gate, once open, and one gate at a time: it shakes, then its inside shrinks
        // away while the art turns, and the player is marked as having seen it open.
        MapNodeDefinition unlocked = (MapNodeDefinition)epi.GetParam("nodeDefinition", typeof(MapNodeDefinition));
        // The definition is compared by reference, unlike the name match in OnStatusChanged. A
        // gate that already shows open, or is still locked, is left alone.
        if (unlocked != nodeDefinition || !gateRoot.activeSelf || unlockingGate || firstGateUnlockFlowComplete || !MapNodeGraph.IsNodeOpen(nodeDefinition))
            return;
        unlockingGate = true;
        iTween.ShakeRotation(gateInner, Vector3.one * SHAKE_INTENSITY * 10f, SHAKE_DURATION);
        // The shake lasts 0.8 s from the start. The shrink waits 1.25 s and then lasts 2 s, so the
        // callback runs about 3.25 s after the unlock begins.
        iTween.ScaleTo(gateInner, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", UNLOCK_DURATION, "delay", GATE_UNLOCK_DELAY,
            "oncomplete", new System.Action(delegate()
            {
                gateInner.SetActive(false);
                gateUnlockFxObject.SetActive(true);
                unlockingGate = false;
                firstGateUnlockFlowComplete = true;
                // Saving the acknowledgement makes later Inits show the gate open.
                MapNodeGraph.Instance.AcknowledgeMapNodeAvailability(nodeDefinition);
            })));
    }

    private void ToggleFrontLineState(bool isOn)
    {
        frontLineRoot.SetActive(isOn);
    }

    private void ToggleAttractionState(bool isOn)
    {
        attractionParticle.SetActive(isOn);
    }

    /// <summary>
    /// Keeps the accessed list free of duplicates, and updates and saves the last accessed node on
    /// every call.
    /// </summary>
    private void AddNodeToAccessedList()
    {
        PlayerInfo player = PlayerInfo.Instance;
        if (player.accessedNodes == null)
            player.accessedNodes = new List<string>();
        if (!player.accessedNodes.Contains(nodeDefinition.name))
            player.accessedNodes.Add(nodeDefinition.name);
        player.lastAccessedNode = nodeDefinition.name;
        DashApplication.SaveData();
    }

    public void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener(EventDispatcher.NODE_STATUS_CHANGED, OnStatusChanged);
        EventDispatcher.Instance.RemoveEventListener(LOCK_STATUS_CHANGED, HandleGateUnlock);
        base.OnDestroy();
    }
}
