/// <summary>
/// The stars the main map shows: the ones earned, kept in the settings, out of STARS_PER_LEVEL for
/// each level of the tracks menu. A recount announces the count as CURRENT_STAR_COUNT_CHANGED.
/// </summary>
public class StarManager
{
	public const string CURRENT_STAR_COUNT_CHANGED = "currentStarCountChanged";
	public const int STARS_PER_LEVEL = 3;

	public static readonly StarManager _Instance = new StarManager();

	public int CurrentStarCount
	{
		get { return PersistentDataManager.settings.stars; }
	}

	public int StarLimit
	{
		get { return CarouselItemsInfo.Instance.levelInfos.Length * STARS_PER_LEVEL; }
	}

	public void RecountStars()
	{
		_EventManager.SendEvent(CURRENT_STAR_COUNT_CHANGED, new EventParamsInfo());
	}
}
