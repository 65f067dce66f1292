using Galaxy;
using SimpleJSON;

public class MissionData
{
    /// <summary>
    /// A value of -1 turns off progress notifications for a mission.
    /// </summary>
    public const int NO_PROGRESS_NOTIFICATION	= -1;
    private const float STAT_VALUE_DEFAULT		= 1f;

    /// <summary>
    /// An absent title, level, character or string is marked by null, not by an empty string, so
    /// test these against null.
    /// </summary>
    public const string NO_TITLE = null;
    public const string NO_REQUIRED_LEVEL = null;
    public const string NO_REQUIRED_CHARACTER = null;
	public const string NULL_STRING = null;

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
    public float statValue;
    public MissionDifficulty difficulty;

    public bool isDoneInSingleRun;
    public bool isResetOnDamage;
    public int progressNotificationIncrement;
    public bool isProgressShownInSummary;
    public bool doesLevelFailureDiscardProgress;
    public bool isReachingStatValueSuccess;
    public float timeLimit;

    public int scoreAwarded;

    public MissionData()
    {
    }

    public MissionData(JSONNode jsonData, MissionSetData setData)
    {
    }

    public MissionData(TutorialMissionData tut_data)
    {
    }
}
