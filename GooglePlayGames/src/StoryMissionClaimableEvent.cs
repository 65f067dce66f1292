/// <summary>
/// The event sent once a story mission's rewards can be claimed; it carries the mission's set.
/// </summary>
public class StoryMissionClaimableEvent : EventParamsInfo
{
	public const string STORY_MISSION_CLAIMABLE = StoryMissionManager.STORY_REWARD_CLAIMABLE;

	public MissionSetData missionSet;
}
