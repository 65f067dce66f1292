/*
 * A track tile that, unlike the level-select tile, marks tracks not yet visited and can start a
 * race directly. Assigning Track fills in the name, icon and mission count and sets whether the
 * button responds. Selecting an available track saves it, records it as visited and posts
 * LEVELSELECTIONCHANGED. It then either opens the rider picker and waits for CHARACTER_SELECTED to
 * start the race behind a wait popup, or switches to the map screen. Update re-evaluates the
 * visited mark every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrackSelectTemplate : BaseMonoBehaviour, F_EventListener {
    public const string LEVELSELECTIONCHANGED = "LevelSelectChanged";
    public const string MAPSCREEN = "TrackMap";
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
    /// When true, selecting the track goes to rider selection and a race instead of the map.
    /// </summary>
    public bool playOnTrackSelect;
    
    public LevelData.LevelDefinition Track {
        set {
            track = value;
            UpdateTrack();
        }
    }
    protected override void Awake() {
        base.Awake();
        selectButton.OnClick = OnSelect;
    }
    private void OnDestroy() {
        // Removes the listeners registered under this tile, including a CHARACTER_SELECTED
        // listener still waiting for a rider.
        EventManager.Instance.RemoveHandler(this);
        base.OnDestroy();
    }
    private void Update() {
        // The mark shows until the player has visited the track.
        List<string> visited = PlayerInfo.Instance.visitedTracks;
        // A missing visited list means nothing has been visited yet, so the mark shows.
        notificationIcon.SetActive(track != null && (visited == null || !visited.Contains(track.name)));
    }
    private void UpdateTrack() {
        if (track == null)
            return;
        trackName.SetTerm(track.displayStringId);
        trackIcon.SetSprite(track.menuIcon);
        // The track's missions among the open ones, and how many of them are complete.
        int total = 0;
        int completed = 0;
        foreach (MissionManager<GeneralMissionManager>.MissionProgress mission in GeneralMissionManager.Instance.GetActiveMissions()) {
            if (mission.missionData.requiredLevelId == track.name) {
                total++;
                if (mission.complete)
                    completed++;
            }
        }
        // For example, 2 of 4 matching missions complete shows 2/4.
        completedCount.text = string.Format(MISSIONCOMPLETION_FORMAT, completed, total);
        selectButton.interactive = track.visible && !track.locked;
    }
    public void OnSelect(F_Button button) {
        if (track == null || !track.visible || track.locked)
            return;
        SettingsManager.Instance.savedProps.lastSelectLevelId = track.name;
        PlayerInfo player = PlayerInfo.Instance;
        // The visited list is created on first use, and each name is added only once, so it holds
        // no duplicates.
        if (player.visitedTracks == null)
            player.visitedTracks = new List<string>();
        if (!player.visitedTracks.Contains(track.name))
            player.visitedTracks.Add(track.name);
        EventManager.Instance.PostEvent(LEVELSELECTIONCHANGED);

        // Played at once, the track waits for the rider to be picked; otherwise its map opens.
        if (playOnTrackSelect) {
            // The listener is added for each pick, and OnRiderSelected removes it before anything
            // else, so one pick starts at most one race.
            EventManager.Instance.AddListener(DashConstants.CHARACTER_SELECTED, OnRiderSelected);
            PopUpService.Instance.Create(PopupType.SelectRider);
        } else {
            F_StateManager.self.SwitchScreen(MAPSCREEN);
        }
    }
    private void OnRiderSelected(EventParamsInfo epi) {
        EventManager.Instance.RemoveListener(DashConstants.CHARACTER_SELECTED, OnRiderSelected);
        // The wait popup is opened before the race is asked to start.
        loadingPopup = (PopUp_Waiting)PopUpService.Instance.Create(PopupType.WAIT);
        GameManager.Instance.StartRace();
    }
}
