using System;

/// <summary>
/// The score multiplier's level-up animation: it goes up, then out. Nothing is drawn in this
/// build, so the animation is over as soon as it starts.
/// </summary>
public class ScoreMultipilerAnimController
{
	public static readonly ScoreMultipilerAnimController Instance = new ScoreMultipilerAnimController();

	public void StartGoingUpAnimation(Action onComplete)
	{
		onComplete();
	}

	public void StartGoingOutAnimation()
	{
	}
}
