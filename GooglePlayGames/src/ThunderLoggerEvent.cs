global using CustomEvent = ThunderLoggerEvent;

/// <summary>
/// An analytics event sent to Thunderlog, by name; the ATTR_ names are the attributes events
/// carry. Callers also name it CustomEvent.
/// </summary>
public class ThunderLoggerEvent
{
	public const string ATTR_STORY_ID = "story_id";
	public const string ATTR_URL = "url";

	public readonly string name;

	public ThunderLoggerEvent(string name)
	{
		this.name = name;
	}
}
