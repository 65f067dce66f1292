using System;

/// <summary>
/// Runs the game: the game's clock and the number of map nodes the player has reached.
/// </summary>
public class GameRunner
{
	public static readonly GameRunner Self = new GameRunner();

	public int totalNodesAchieved;

	public DateTime GameTime
	{
		get { return DateTime.Now; }
	}
}
