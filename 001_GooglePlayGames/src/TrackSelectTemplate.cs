using UnityEngine;

public class TrackSelectTemplate : BaseMonoBehaviour, F_EventListener {
    /// <summary>
    /// Same text as LevelSelectTemplate2.LEVELSELECTIONCHANGED. Keep both values identical.
    /// </summary>
    public const string LEVELSELECTIONCHANGED = "LevelSelectChanged";
    public const string MAPSCREEN = "TrackMap";
    /// <summary>
    /// Takes two counts in order, e.g. 2 and 4 give "2/4".
    /// </summary>
    private const string MISSIONCOMPLETION_FORMAT = "{0}/{1}";
    [SerializeField]
    private F_Button selectButton;
    [SerializeField]
    private LocalizableTextMeshPlus trackName;
    [SerializeField]
    private tk2dSprite trackIcon;
    [SerializeField]
    private GameObject notificationIcon;
    [SerializeField]
    private TextMeshPlus completedCount;
    private PopUp_Waiting loadingPopup;
    private LevelData.LevelDefinition track;
    /// <summary>
    /// Public, so it is serialized and can be set per instance in the Inspector.
    /// </summary>
    public bool playOnTrackSelect;
    
    /// <summary>
    /// Write-only property, so the track can be assigned from outside but not read.
    /// </summary>
    public LevelData.LevelDefinition Track {
        set {
        }
    }
    protected override void Awake() {
    }
    private void OnDestroy() {
    }
    private void Update() {
    }
    private void UpdateTrack() {
    }
    public void OnSelect(F_Button button) {
    }
    private void OnRiderSelected(EventParamsInfo epi) {
    }
}
