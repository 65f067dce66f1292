using System.Collections.Generic;

/// <summary>
/// The live events: the board of events running now, and the player's actions (an inventory
/// change, a character bought...) that count towards them. No live event is running in this build,
/// so the board is empty and an action counts towards nothing.
/// </summary>
public class EventsManager
{
	public const string INVENTORY = "inventory";

	public List<SpecialEventData> board = new List<SpecialEventData>();

	public void TakeAction(params string[] action)
	{
	}
}
