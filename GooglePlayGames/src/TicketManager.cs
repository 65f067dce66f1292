/// <summary>
/// The player's tickets; moving to another map for an event costs one.
/// </summary>
public static class TicketManager
{
	public static int NumberOfTickets;

	public static void UseTicket()
	{
		NumberOfTickets--;
	}
}
