/// <summary>
/// Preference keys of the placements that trigger events.
/// </summary>
public static class EventTrigger
{
	public const string HCBundlePlacement = "HCBundlePlacement";
}
