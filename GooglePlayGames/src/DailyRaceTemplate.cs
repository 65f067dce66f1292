/*
 * Extends the level-select tile with the daily race. On start it asks the daily challenge manager
 * to set up the race, then shows the complete or the incomplete root depending on whether the
 * player's daily-race position is set. Both roots use the same reward lookup, which picks a streak
 * day and shows the first-place reward quantity from that day's challenge. Each frame the timer
 * counts down to the next daily challenge start, and it stops at zero once that start has passed.
 */
using UnityEngine;
using Com.TalbeVel;

public class DailyRaceTemplate : LevelSelectTemplate2 {
    public const string DAILY_RACE_SELECTED = "dailyRaceSelected";
    /// <summary>
    /// Localization terms for the label over the timer: the time left in today's race, or the time
    /// until the next one.
    /// </summary>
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
    /// InitDailyRace is called before the position check. Any stored position other than
    /// INVALID_POSITION counts as a race already run.
    /// </summary>
    protected override void Start() {
        base.Start();
        DailyChallengeManager.Instance.InitDailyRace();
        if (PlayerInfo.Instance.positionInDailyRace != DailyChallengeManager.INVALID_POSITION) {
            SetupCompleteRoot();
        } else {
            SetupIncompleteRoot();
        }
    }
    protected override void Awake() {
        base.Awake();
    }
    /// <summary>
    /// Today's race is run: the place it got, and the next race's reward and time.
    /// </summary>
    private void SetupCompleteRoot() {
        completeRoot.SetActive(true);
        incompleteRoot.SetActive(false);
        // The first-place sprite shows only when the stored position equals FIRST.
        firstPlaceSprite.gameObject.SetActive(PlayerInfo.Instance.positionInDailyRace == DailyChallengeManager.FIRST);
        timeLeftLabel.SetText(NEXT_RACE);
        SetupRacer(false);
        SetupReward(false);
    }
    private void SetupIncompleteRoot() {
        completeRoot.SetActive(false);
        incompleteRoot.SetActive(true);
        timeLeftLabel.SetText(TIME_LEFT);
        SetupRacer(true);
        SetupReward(true);
    }
    /// <summary>
    /// The racer to beat shows only while today's race is still to run.
    /// </summary>
    private void SetupRacer(bool today) {
        racerInfoContainer.SetActive(today);
        racerIcon.gameObject.SetActive(today);
    }
    /// <summary>
    /// The first place's reward of today's streak day, or of the next day's.
    /// </summary>
    private void SetupReward(bool today) {
        DailyChallengeManager daily = DailyChallengeManager.Instance;
        PlayerInfo player = PlayerInfo.Instance;
        // When the race is today's, or the streak has no days (which also keeps the modulo from
        // dividing by zero), the day is dailyChallengeLevel + 1. Otherwise the completed races
        // wrap over the streak: with 7 streak days and 9 races done, 9 % 7 + 1 = 3.
        int day = today || daily.StreakDayCount == 0 ? player.dailyChallengeLevel + 1 : player.completedDailyRaces % daily.StreakDayCount + 1;
        DailyChallenge challenge = daily.GetChallenge(day);
        // A day with no challenge hides the reward text instead of leaving an old value showing.
        rewardValue.gameObject.SetActive(challenge != null);
        if (challenge != null) {
            rewardValue.text = challenge.reward[DailyChallengeManager.FIRST].quantity.ToString();
        }
    }
    protected void Update() {
        System.TimeSpan left = PlayerInfo.Instance.nextDailyChallengeStartDate - System.DateTime.Now;
        // Once the start time has passed, the difference is negative, so it is held at zero and
        // the timer shows 00:00:00.
        if (left < System.TimeSpan.Zero) {
            left = System.TimeSpan.Zero;
        }
        // TotalHours carries whole days into the hours instead of wrapping them, so 1 day 2 h 5
        // min 9 s shows as 26:05:09.
        timerText.Text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }
}
