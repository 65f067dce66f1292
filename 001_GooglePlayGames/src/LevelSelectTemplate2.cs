using UnityEngine;

public class LevelSelectTemplate2 : BaseMonoBehaviour, F_EventListener {
    /// <summary>
    /// Same text as TrackSelectTemplate.LEVELSELECTIONCHANGED. Changing only one makes the two
    /// differ.
    /// </summary>
    public const string LEVELSELECTIONCHANGED = "LevelSelectChanged";
    /// <summary>
    /// Same text as TrackSelectTemplate.MAPSCREEN.
    /// </summary>
    public const string MAPSCREEN = "TrackMap";
    /// <summary>
    /// Takes two counts in order, e.g. 3 and 5 give "3/5".
    /// </summary>
    private const string MISSIONCOMPLETION_FORMAT = "{0}/{1}";
    [SerializeField]
    private F_Button selectButton;
    [SerializeField]
    private LocalizableTextMeshPlus trackName;
    [SerializeField]
    private LocalizableTextMeshPlus trackNameDropShadow;
    [SerializeField]
    private LocalizableTextMeshPlus trackButtonText;
    [SerializeField]
    public tk2dSprite trackIcon;
    [SerializeField]
    private GameObject selectedCheckmark;
    [SerializeField]
    private GameObject tutorialBanner;
    [SerializeField]
    private GameObject comingSoonLabel;
    private LevelData.LevelDefinition track;
    
    /// <summary>
    /// Setter only, so other classes can assign a track but not read it back.
    /// </summary>
    public LevelData.LevelDefinition Track {
        set {
        }
    }
    /// <summary>
    /// DailyRaceTemplate overrides this, so on that subclass it runs only through base.Awake().
    /// </summary>
    protected override void Awake() {
    }
    private void OnDestroy() {
    }
    private void UpdateTrack() {
    }
    public void OnSelect(F_Button button) {
    }
    private void UpdateTrackEvent(EventParamsInfo epi) {
    }
}
