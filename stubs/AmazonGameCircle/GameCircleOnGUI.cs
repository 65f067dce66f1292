// Stand-in for Amazon GameCircle's sample GUI object: created by the game, it does nothing.
namespace AmazonGames
{
	public class GameCircleOnGUI
	{
	}
}
