/// <summary>
/// The race's minimap.
/// </summary>
public class MinimapManager
{
	/// <summary>
	/// Shows or hides the minimap, as the event's value says.
	/// </summary>
	public const string MINIMAP_SHOW_EVENT = "minimapShowEvent";
}
