using System.Collections.Generic;

/// <summary>
/// Global shortcuts: the player's profile (the PlayerInfo PersistentDataManager loaded), the live
/// event's profile and the shared costumes' unlock states.
/// </summary>
public static class G
{
	public static readonly EventProfile eventProfile = new EventProfile();
	public static readonly Dictionary<string, SharedCostume> sharedCostumesByType = new Dictionary<string, SharedCostume>();
	/// <summary>
	/// The costume unlocked for a granted rider whose costume has no entry by type; none until set.
	/// </summary>
	public static SharedCostume sharedCostume;

	public static PlayerInfo user
	{
		get { return PlayerInfo.Instance; }
	}
}
