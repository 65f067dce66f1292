/// <summary>
/// The kinds of special event; a TetherBall event is played in its own game mode.
/// </summary>
public enum SpecialEventType
{
	TetherBall
}
