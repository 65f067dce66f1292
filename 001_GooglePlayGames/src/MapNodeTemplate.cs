using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Serialized private fields below are assigned on the prefab in the Unity editor, so a missing
/// reference shows up only at runtime.
/// </summary>
public class MapNodeTemplate : BaseMonoBehaviour, F_EventListener
{
    public const string LOCK_STATUS_CHANGED = "NodeLockStatusChanged";
    private const string SHADER_UNLOCKED = "Mobile/Unlit (Supports Lightmap)";
    private const string SHADER_LOCKED = "Mobile/Unlit Lightmap BW";
    private const float GATE_UNLOCK_DELAY = 1.25f;
    private const float SHAKE_INTENSITY = 0.3f;
    private const float SHAKE_DURATION = 0.8f;
    private const float UNLOCK_DURATION = 2f;
    private const float UNLOCK_ROTATE_SPEED = 0.25f;
    /// <summary>
    /// Static, so a single flag is shared by every node on the map rather than held per node.
    /// </summary>
    public static bool unlockingGate;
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
    /// Set in the inspector per prefab, not in code.
    /// </summary>
    [SerializeField]
    private float progressionAngleOffset;
    private bool wasInputPreviouslyAllowed;
    private PopUp_Waiting loadingPopup;
    private Dictionary<string, GameObject> storyNodeTeamObjects;
    private MapNodeDefinition nextNodeDef;
    private Transform nextNodeTransform;
    [SerializeField]
    private GameObject comingSoonIcon;
    [SerializeField]
    private GameObject raceFlagsContainer;
    private bool firstGateUnlockFlowComplete;
    /// <summary>
    /// The drum's radius at scale 1, set on the prefab.
    /// </summary>
    public float UnscaledRadius;
    /// <summary>
    /// Unity calls Awake and OnDestroy whatever their access modifier.
    /// </summary>
    public void Awake()
    {
    }

    /// <summary>
    /// The gate art and unlock effect objects are supplied by the caller rather than found by this
    /// template.
    /// </summary>
    public void Init(MapNodeDefinition nodeDefinition, GameObject gateArtObject, GameObject gateUnlockFxObject)
    {
    }

    private void CacheNextNode()
    {
    }

    private void Update()
    {
    }

    private void OnStatusChanged(EventParamsInfo epi)
    {
    }

    private void InitAsNodeComingSoon()
    {
    }

    private void InitAsGate(GameObject gateArtObject, GameObject gateUnlockFxObject, bool comingSoon)
    {
    }

    private void InitAsUnlockedRace()
    {
    }

    private void InitAsRace()
    {
    }

    private void InitAsBoss()
    {
    }

    private void ShowStoryNodeTeam(string teamName, GameObject defaultNodeObj, Shader shader)
    {
    }

    private void InitAsStory()
    {
    }

    private void InitAsProgression()
    {
    }

    private void OnGate(F_Button button)
    {
    }

    private void OnComingSoon(F_Button button)
    {
    }

    private void OnNode()
    {
    }

    private void InitAi()
    {
    }

    private void OnChallenge(F_Button button)
    {
    }

    private void OnStory(F_Button button)
    {
    }

    private void ComicLoaded(GameObject comic)
    {
    }

    private void StartGame()
    {
    }

    /// <summary>
    /// Static, so it can be called without a node instance.
    /// </summary>
    public static void EquipDefaultAbilities()
    {
    }

    private void SetUpStars()
    {
    }

    private void DeactivateAll()
    {
    }

    private void HandleGateUnlock(EventParamsInfo epi)
    {
    }

    private void ToggleFrontLineState(bool isOn)
    {
    }

    private void ToggleAttractionState(bool isOn)
    {
    }

    private void AddNodeToAccessedList()
    {
    }

    public void OnDestroy()
    {
    }
}
