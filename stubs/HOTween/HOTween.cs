// Stand-in for HOTween's Holoville.HOTween namespace: the game's files only name the namespace in a
// using directive and start no HOTween tween, so it holds just the library's main class, empty.
namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}
