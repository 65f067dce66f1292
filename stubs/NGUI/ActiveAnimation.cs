// Stand-in for NGUI's ActiveAnimation: plays a legacy Animation's clip in a direction.
using AnimationOrTween;
using UnityEngine;

public static class ActiveAnimation
{
	public static void Play(Animation anim, string clipName, Direction playDirection)
	{
		anim[clipName].speed = (float)playDirection;
		anim.Play();
	}
}
