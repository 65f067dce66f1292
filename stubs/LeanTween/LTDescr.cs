// Stand-in for LeanTween's LTDescr: one running tween, set up by chained calls.
using System;
using UnityEngine;

public class LTDescr
{
	internal readonly GameObject target;
	internal bool paused;
	private readonly float from;
	private readonly float to;
	private readonly float time;
	private readonly Action<float> onUpdate;
	private Action onComplete;
	private bool useEstimatedTime;
	private float passed;

	internal LTDescr(GameObject target, float from, float to, float time, Action<float> onUpdate)
	{
		this.target = target;
		this.from = from;
		this.to = to;
		this.time = time;
		this.onUpdate = onUpdate;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	// Runs on the frame time unaffected by Time.timeScale.
	public LTDescr setUseEstimatedTime(bool useEstimatedTime)
	{
		this.useEstimatedTime = useEstimatedTime;
		return this;
	}

	// Moves the tween on by one frame; says whether it is over. A tween whose object is destroyed
	// ends without completing.
	internal bool Advance()
	{
		if (target == null)
			return true;
		if (paused)
			return false;
		passed += useEstimatedTime ? StandInLoop.Step : Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
		if (onUpdate != null)
			onUpdate(Mathf.Lerp(from, to, t));
		if (t < 1f)
			return false;
		if (onComplete != null)
			onComplete();
		return true;
	}
}
