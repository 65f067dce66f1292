/// <summary>
/// How far the player has got with a map node: ready to play, or solved.
/// </summary>
public enum MapNodeStatus
{
	READY,
	SOLVED
}
