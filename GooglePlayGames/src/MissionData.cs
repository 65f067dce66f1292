/*
 * Holds one mission's definition, read from JSON or built from a tutorial mission, and exposes
 * some fields under other names for the code that reads them. The JSON constructor fills three
 * missing keys with defaults: a statValue of 1, no progress notification, and
 * isReachingStatValueSuccess true.
 */
using Galaxy;
using SimpleJSON;

/// <summary>
/// One mission: its ids and texts, the stat it tracks and the value to reach, and its reward.
/// </summary>
public class MissionData
{
    /// <summary>
    /// Marks a mission that sends no progress events; GeneralMissionManager sends them only for a
    /// positive increment.
    /// </summary>
    public const int NO_PROGRESS_NOTIFICATION	= -1;
    /// <summary>
    /// Target used when the JSON gives no statValue: such a mission completes once its stat reaches
    /// 1.
    /// </summary>
    private const float STAT_VALUE_DEFAULT		= 1f;

    public const string NO_TITLE = null;
    public const string NO_REQUIRED_LEVEL = null;
    public const string NO_REQUIRED_CHARACTER = null;
	public const string NULL_STRING = null;

    /// <summary>
    /// Set the mission belongs to; the tutorial and id constructors leave it null.
    /// </summary>
    public MissionSetData missionSet;
    public string missionId;
	public string missionIdGoogle;
	public string tag;
    public int slot;
    public string titleId;
    public string descriptionId;
	public string paramStringId;
    public string shortTitleId;
    public string iconId;
    public string requiredLevelId;
    public string requiredCharacterId;
    public MissionReward reward;

    public string statId;
    public string statParameter;
    /// <summary>
    /// Target the stat must reach; managers divide the stat by it, so 40 against 200 is 0.2
    /// completion.
    /// </summary>
    public float statValue;
    public MissionDifficulty difficulty;

    /// <summary>
    /// At each level start, an incomplete mission with this flag has its completion and stat set to
    /// 0; isResetOnDamage does the same when ResetOnDamageMissions is called.
    /// </summary>
    public bool isDoneInSingleRun;
    public bool isResetOnDamage;
    /// <summary>
    /// Step at which progress is announced: with 10, a stat moving from 18 to 21 crosses 20 and
    /// sends GENERAL_MISSION_PROGRESS, while 21 to 25 does not.
    /// </summary>
    public int progressNotificationIncrement;
    public bool isProgressShownInSummary;
    /// <summary>
    /// On a failed level, GeneralMissionManager puts such a mission and its stat back to their
    /// values at level start.
    /// </summary>
    public bool doesLevelFailureDiscardProgress;
    public bool isReachingStatValueSuccess;
    public float timeLimit;

    public int scoreAwarded;

    /// <summary>
    /// What the mission gives as an arena challenge.
    /// </summary>
    public ChallengeReward ChallengesReward;

    /// <summary>
    /// The status of the mission's challenge, kept by MissionStatusManager.
    /// </summary>
    public string Status
    {
        get { return MissionStatusManager.Instance.GetChallengeById(missionId).Status; }
    }

    /// <summary>
    /// The same id as missionId.
    /// </summary>
    public string MissionId
    {
        get { return missionId; }
    }

    /// <summary>
    /// How much of the stat the mission asks for: its statValue.
    /// </summary>
    public float requiredQuantity
    {
        get { return statValue; }
    }

    /// <summary>
    /// The experience the mission's reward gives.
    /// </summary>
    public int experienceReward
    {
        get { return reward.exp; }
    }

    public string Title
    {
        get { return titleId; }
    }

    public string description
    {
        get { return descriptionId; }
    }

    public MissionData()
    {
    }

    public MissionData(string missionId)
    {
        this.missionId = missionId;
    }

    public MissionData(JSONNode jsonData, MissionSetData setData)
    {
        missionSet = setData;
        missionId = jsonData["missionId"];
        missionIdGoogle = jsonData["missionIdGoogle"];
        tag = jsonData["tag"];
        slot = jsonData["slot"].AsInt;
        titleId = jsonData["titleId"];
        descriptionId = jsonData["descriptionId"];
        paramStringId = jsonData["paramStringId"];
        shortTitleId = jsonData["shortTitleId"];
        iconId = jsonData["iconId"];
        requiredLevelId = jsonData["requiredLevelId"];
        requiredCharacterId = jsonData["requiredCharacterId"];
        // A mission without a reward key gets an empty reward rather than null.
        reward = jsonData["reward"] != null ? new MissionReward(jsonData["reward"]) : new MissionReward();

        statId = jsonData["statId"];
        statParameter = jsonData["statParameter"];
        statValue = jsonData["statValue"] != null ? jsonData["statValue"].AsFloat : STAT_VALUE_DEFAULT;
        difficulty = MissionDifficulty.FromValue(jsonData["difficulty"]);

        isDoneInSingleRun = jsonData["isDoneInSingleRun"].AsBool;
        isResetOnDamage = jsonData["isResetOnDamage"].AsBool;
        progressNotificationIncrement = jsonData["progressNotificationIncrement"] != null ? jsonData["progressNotificationIncrement"].AsInt : NO_PROGRESS_NOTIFICATION;
        isProgressShownInSummary = jsonData["isProgressShownInSummary"].AsBool;
        doesLevelFailureDiscardProgress = jsonData["doesLevelFailureDiscardProgress"].AsBool;
        // Defaults to true when the key is missing, unlike the other flags here.
        isReachingStatValueSuccess = jsonData["isReachingStatValueSuccess"] == null || jsonData["isReachingStatValueSuccess"].AsBool;
        timeLimit = jsonData["timeLimit"].AsFloat;

        scoreAwarded = jsonData["scoreAwarded"].AsInt;
    }

    /// <summary>
    /// Keeps only the tutorial mission's id, texts, icon and stat target; it has no set, an empty
    /// reward and no progress notifications.
    /// </summary>
    public MissionData(TutorialMissionData tut_data)
    {
        missionId = tut_data.missionId;
        descriptionId = tut_data.descriptionStringId;
        iconId = tut_data.spriteID;
        statId = tut_data.statId;
        statParameter = tut_data.statParameter;
        statValue = tut_data.statValue;
        progressNotificationIncrement = NO_PROGRESS_NOTIFICATION;
        isReachingStatValueSuccess = true;
        reward = new MissionReward();
    }
}
