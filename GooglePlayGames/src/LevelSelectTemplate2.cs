/*
 * A level-select tile. Assigning Track fills in its name, drop shadow, icon and mission count, and
 * sets whether the tile can be picked. Selecting an available track saves it as the last selected
 * level, broadcasts LEVELSELECTIONCHANGED and switches to the map screen. Every tile listens for
 * that event and redraws, so the checkmark moves to the new pick on all tiles. The listener is
 * added in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class LevelSelectTemplate2 : BaseMonoBehaviour, F_EventListener {
    public const string LEVELSELECTIONCHANGED = "LevelSelectChanged";
    public const string MAPSCREEN = "TrackMap";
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
    /// Write-only. Each assignment redraws the tile at once.
    /// </summary>
    public LevelData.LevelDefinition Track {
        set {
            track = value;
            UpdateTrack();
        }
    }
    protected override void Awake() {
        base.Awake();
        selectButton.OnClick = OnSelect;
        // Each tile redraws whenever any tile posts a new selection.
        EventManager.Instance.AddListener(LEVELSELECTIONCHANGED, UpdateTrackEvent);
    }
    private void OnDestroy() {
        EventManager.Instance.RemoveListener(LEVELSELECTIONCHANGED, UpdateTrackEvent);
        base.OnDestroy();
    }
    private void UpdateTrack() {
        // The selection event can arrive before a track is assigned, and it is ignored until then.
        if (track == null)
            return;
        trackName.SetTerm(track.displayStringId);
        trackNameDropShadow.SetTerm(track.displayStringId);
        trackIcon.SetSprite(track.menuIcon);
        // The track's missions among the open ones, and how many of them are complete.
        int total = 0;
        int completed = 0;
        foreach (MissionManager<GeneralMissionManager>.MissionProgress mission in GeneralMissionManager.Instance.GetActiveMissions()) {
            // Missions are matched to this track by level name.
            if (mission.missionData.requiredLevelId == track.name) {
                total++;
                if (mission.complete)
                    completed++;
            }
        }
        // For example, 1 of 3 missions done shows 1/3, and a track with no active missions shows
        // 0/0.
        trackButtonText.text = string.Format(MISSIONCOMPLETION_FORMAT, completed, total);

        // A level not shown yet is coming soon; the tutorial's level carries its banner.
        bool available = track.visible && !track.locked;
        selectButton.interactive = available;
        comingSoonLabel.SetActive(!track.visible);
        tutorialBanner.SetActive(track.name == PersistentDataManager.TUTORIAL_LEVEL);
        // The checkmark compares the saved selection id with this track's name.
        selectedCheckmark.SetActive(SettingsManager.Instance.savedProps.lastSelectLevelId == track.name);
    }
    public void OnSelect(F_Button button) {
        // The level picked is kept, every template shows the new pick, and its map opens.
        if (track == null || !track.visible || track.locked)
            return;
        // The track is saved before the event is posted, so each listener's UpdateTrack reads the
        // new id.
        SettingsManager.Instance.savedProps.lastSelectLevelId = track.name;
        EventManager.Instance.PostEvent(LEVELSELECTIONCHANGED);
        F_StateManager.self.SwitchScreen(MAPSCREEN);
    }
    private void UpdateTrackEvent(EventParamsInfo epi) {
        UpdateTrack();
    }
}
