/// <summary>
/// How a pop-up comes onto the screen.
/// </summary>
public static class Tweener
{
	public enum TweenStyle
	{
		Drop
	}
}
