/*
 * Builds an achievement from one JSON node of the stat data. It fills the fields it shares with
 * MissionData, adds a post-description text id, and sets progressNotificationIncrement to
 * NO_PROGRESS_NOTIFICATION.
 */
using SimpleJSON;

//extends from MissionData
public class AchievementData : MissionData
{
	public string postDescriptionId;
	public const string ID_BUBBLE_BLASTER_COMPLETE_ACHIEVEMENT = "bubble_blaster_complete";
	public const string ID_FIVE_SUPERCHARGER_WINS_ACHIEVEMENT = "five_supercharger_wins";
	public const string ID_FIVE_BARRIER_WINS_ACHIEVEMENT = "five_barrier_wins";
	public const string ID_FIVE_MAGNET_WINS_ACHIEVEMENT = "five_magnet_wins";
	public const string ID_FIVE_SWAP_WINS_ACHIEVEMENT = "five_swap_wins";

	/// <summary>
	/// Has no explicit base call, so MissionData's parameterless constructor runs before this body.
	/// </summary>
	public AchievementData(JSONNode jsonData)
    {
		missionId = jsonData["missionId"];
		missionIdGoogle = jsonData["missionIdGoogle"];
		titleId = jsonData["titleId"];
		descriptionId = jsonData["descriptionId"];
		postDescriptionId = jsonData["postDescriptionId"];
		iconId = jsonData["iconId"];
		statId = jsonData["statId"];
		statParameter = jsonData["statParameter"];
		// A missing statValue reads as 0 here, while MissionData's JSON constructor defaults it to
		// 1, and AchievementManager divides by this value.
		statValue = jsonData["statValue"].AsFloat;
		// A missing reward node gives an empty MissionReward, so reward is not null.
		reward = jsonData["reward"] != null ? new MissionReward(jsonData["reward"]) : new MissionReward();
		progressNotificationIncrement = NO_PROGRESS_NOTIFICATION;
	}
}
