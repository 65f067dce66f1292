using System.Collections.Generic;

/// <summary>
/// The live events: the board of events running now, which FathomDataManager.RefreshEventData
/// fills when the events popup opens, and the player's actions (an inventory change, a character
/// bought...) that the shop reports. A board event holds no goal that an action adds to, so an
/// action counts towards nothing.
/// </summary>
public class EventsManager
{
	public const string INVENTORY = "inventory";

	public List<SpecialEventData> board = new List<SpecialEventData>();

	public void TakeAction(params string[] action)
	{
	}
}
