// Stand-in for 2D Toolkit's tk2dAnimationTrigger: when in an animation an event fires.
public static class tk2dAnimationTrigger
{
	public enum Time
	{
		AtStart
	}
}
