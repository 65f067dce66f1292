/// <summary>
/// The player's level as the social screens read it: its definition.
/// </summary>
public class PlayerLevel
{
	public PlayerLevelDefinition definition = new PlayerLevelDefinition();
}
