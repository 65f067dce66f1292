using System.Collections.Generic;

/// <summary>
/// Which levels of the carousel's worlds the player has unlocked, and the level picked to play:
/// the level itself or its demo. MaxUnlockedLevel counts the levels unlocked so far. Every change
/// of the pick is announced as LevelSelectTemplate.LEVELSELECTIONCHANGED.
/// </summary>
public class WorldUnlockManager
{
	private static readonly WorldUnlockManager instance = new WorldUnlockManager();

	public LevelInfo selectedLevel;
	public bool IsWorldMembershipOwned;

	private readonly List<string> unlockedLevelIds = new List<string>();
	private string selectedWorldId;
	private bool isDemoSelected;

	public static WorldUnlockManager Instance
	{
		get { return instance; }
	}

	/// <summary>
	/// The world whose levels the tracks menu lists: the first world until another is chosen.
	/// </summary>
	public string SelectedWorldId
	{
		get { return selectedWorldId ?? CarouselItemsInfo.Instance.worldInfos[0].worldId; }
		set { selectedWorldId = value; }
	}

	public int MaxUnlockedLevel
	{
		get { return unlockedLevelIds.Count; }
	}

	public bool IsLevelUnlocked(string levelId)
	{
		return unlockedLevelIds.Contains(levelId);
	}

	public void UnlockLevel(string levelId)
	{
		if (!unlockedLevelIds.Contains(levelId))
		{
			unlockedLevelIds.Add(levelId);
		}
		EventManager.Instance.PostEvent(LevelSelectTemplate.LEVELSELECTIONCHANGED);
	}

	/// <summary>
	/// A rented level is played once without being unlocked: it becomes the picked level.
	/// </summary>
	public void RentLevel(string levelId)
	{
		LevelSelected(levelId);
	}

	public bool IsLevelSelected(string levelId)
	{
		return selectedLevel != null && selectedLevel.id == levelId && !isDemoSelected;
	}

	public bool IsDemoLevelSelected(string levelId)
	{
		return selectedLevel != null && selectedLevel.id == levelId && isDemoSelected;
	}

	public void LevelSelected(string levelId)
	{
		Select(levelId, false);
	}

	public void DemoLevelSelected(string levelId)
	{
		Select(levelId, true);
	}

	private void Select(string levelId, bool demo)
	{
		selectedLevel = CarouselItemsInfo.Instance.GetByName(levelId) as LevelInfo;
		isDemoSelected = demo;
		EventManager.Instance.PostEvent(LevelSelectTemplate.LEVELSELECTIONCHANGED);
	}
}
