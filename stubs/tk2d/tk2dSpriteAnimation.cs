// Stand-in for 2D Toolkit's tk2dSpriteAnimation, a library of clips: there are no clips, so an
// empty one is made for any name asked for, and kept.
using System.Collections.Generic;

public class tk2dSpriteAnimation
{
	private readonly Dictionary<string, tk2dSpriteAnimationClip> clips = new Dictionary<string, tk2dSpriteAnimationClip>();

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		tk2dSpriteAnimationClip clip;
		if (!clips.TryGetValue(name, out clip))
			clips[name] = clip = new tk2dSpriteAnimationClip();
		return clip;
	}
}
