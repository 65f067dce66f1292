/// <summary>
/// The game's data sources: the special events known by id. RefreshEventData puts the known
/// events on the live events board.
/// </summary>
public class FathomDataManager
{
	public static readonly FathomDataManager Instance = new FathomDataManager();

	public SpecialEventDataSource SpecialEventDataSource = new SpecialEventDataSource();

	public void RefreshEventData()
	{
		SingletonManager<EventsManager>.instance.board = SpecialEventDataSource.GetEvents();
	}
}
