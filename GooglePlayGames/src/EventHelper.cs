/// <summary>
/// Screen state that events change: whether the world drum's buttons are hidden.
/// </summary>
public static class EventHelper
{
	public static bool WorldDrumButtonsHidden;
}
