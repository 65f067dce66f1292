/// <summary>
/// How a game scene is set up: the game mode it starts in.
/// </summary>
public class TetraGameSchema
{
	public string InitialGameMode;
}
