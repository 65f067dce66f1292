// Stand-in for NGUI's AnimationOrTween namespace: the direction an animation plays in.
namespace AnimationOrTween
{
	public enum Direction
	{
		Forward = 1
	}
}
