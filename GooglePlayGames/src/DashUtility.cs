/// <summary>
/// The game's shared helpers for reporting store use.
/// </summary>
public static class DashUtility
{
	/// <summary>
	/// Reports a balance change in the store with where it happened and why. This build sends no
	/// tracking, so the call records nothing.
	/// </summary>
	public static void TrackStoreUsageInsight(string source, string item, string bundle, int before, int after, string location, string screen,
		DashConstants.TypeOfUse use, DashConstants.TypeOfItem itemType, DashConstants.TypeOfGain gain)
	{
	}
}
