/// <summary>
/// News about the player's team, which the team button flags. Team news comes from the game
/// server, which this build does not reach, so there is none.
/// </summary>
public class TeamService
{
	public static readonly TeamService Instance = new TeamService();

	public bool HasNotification()
	{
		return false;
	}
}
