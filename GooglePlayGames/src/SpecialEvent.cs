/// <summary>
/// An event as a list entry names it: its name key, category and sport.
/// </summary>
public class SpecialEvent
{
	public string EventName;
	public string EventCategory;
	public string EventSport;
}
