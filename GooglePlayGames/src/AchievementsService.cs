using System.Collections.Generic;

/// <summary>
/// The achievements the world drum shows, by id, and the achievements popup's view: the state
/// being viewed, how many achievements it lists and whether hidden tutorials wait to be queued.
/// </summary>
public class AchievementsService
{
	public static readonly AchievementsService Instance = new AchievementsService();

	public int listedAchievements;
	public bool queHiddenTutorials;

	private readonly Dictionary<string, AchievementSubTaskData> achievements = new Dictionary<string, AchievementSubTaskData>();
	private EventParamsInfo stateBeingViewed;

	/// <summary>
	/// The achievement with that id, made when first asked for.
	/// </summary>
	public AchievementSubTaskData GetAchievement(string id)
	{
		AchievementSubTaskData achievement;
		if (!achievements.TryGetValue(id, out achievement))
		{
			achievement = new AchievementSubTaskData(id);
			achievements[id] = achievement;
		}
		return achievement;
	}

	public void SetAchievementStateBeingViewed(EventParamsInfo state)
	{
		stateBeingViewed = state;
	}
}
