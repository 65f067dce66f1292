/// <summary>
/// An achievement as the world drum sees it: its id, whether it can be presented to the player
/// now, and how many of its sub-tasks are still open.
/// </summary>
public class AchievementSubTaskData
{
	public string ID;
	public bool CanPresent;

	private int subTaskCount;

	public AchievementSubTaskData(string id)
	{
		ID = id;
	}

	public int GetSubTaskCount()
	{
		return subTaskCount;
	}
}
