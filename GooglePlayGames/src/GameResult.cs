/// <summary>
/// How a game ended; None until one has.
/// </summary>
public enum GameResult
{
	None,
	Victory
}
