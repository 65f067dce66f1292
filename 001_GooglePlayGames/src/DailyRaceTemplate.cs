using UnityEngine;
using Com.TalbeVel;

public class DailyRaceTemplate : LevelSelectTemplate2 {
    public const string DAILY_RACE_SELECTED = "dailyRaceSelected";
    public const string TIME_LEFT = "tm_timeleft";
    public const string NEXT_RACE = "tm_nextrace";
    [SerializeField]
    private TextMeshPlus timerText;
    [SerializeField]
    private tk2dSprite firstPlaceSprite;
    [SerializeField]
    private GameObject completeRoot;
    [SerializeField]
    private GameObject incompleteRoot;
    [SerializeField]
    private TextMeshPlus rewardValue;
    [SerializeField]
    private LocalizableTextMeshPlus timeLeftLabel;
    [SerializeField]
    private GameObject racerInfoContainer;
    [SerializeField]
    private tk2dSprite racerIcon;
    
    /// <summary>
    /// Unity calls Awake before Start on the same object, so Start can rely on Awake's work.
    /// </summary>
    protected override void Start() {
    }
    /// <summary>
    /// Replaces LevelSelectTemplate2.Awake. The base version runs only if this calls base.Awake().
    /// </summary>
    protected override void Awake() {
    }
    private void SetupCompleteRoot() {
    }
    private void SetupIncompleteRoot() {
    }
    private void SetupRacer(bool today) {
    }
    private void SetupReward(bool today) {
    }
    /// <summary>
    /// Runs every frame while the component is enabled.
    /// </summary>
    protected void Update() {
    }
}
