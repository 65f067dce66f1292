/// <summary>
/// The player's team membership as the team button shows it: selected while the player races for
/// a team.
/// </summary>
public class TeamMemberData
{
	public static readonly TeamMemberData Instance = new TeamMemberData();

	public BaseDecorator.DecoratorStateNames CurrentState()
	{
		return PlayerInfo.Instance.team != null ? BaseDecorator.DecoratorStateNames.SELECTED : BaseDecorator.DecoratorStateNames.STANDARD;
	}
}
