// Stand-in for 2D Toolkit's tk2dSpriteAnimator: there are no frames to show, so the clip it plays
// when enabled ends on the next frame, raising AnimationCompleted.
using System;
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	private tk2dSpriteAnimation library;
	private bool playing;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public tk2dSpriteAnimation Library
	{
		get { return library ?? (library = new tk2dSpriteAnimation()); }
	}

	private void OnEnable()
	{
		playing = true;
	}

	private void Update()
	{
		if (!playing)
			return;
		playing = false;
		if (AnimationCompleted != null)
			AnimationCompleted(this, null);
	}
}
