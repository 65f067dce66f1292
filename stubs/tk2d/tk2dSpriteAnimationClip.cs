// Stand-in for 2D Toolkit's tk2dSpriteAnimationClip: its frames and their rate.
public class tk2dSpriteAnimationClip
{
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
	public float fps = 30f;
}

// Stand-in for 2D Toolkit's tk2dSpriteAnimationFrame: one frame of a clip.
public class tk2dSpriteAnimationFrame
{
}
