using UnityEngine;

/// <summary>
/// Drives a rider's or glider's animator outside the race: a looping run, or the glide.
/// </summary>
public class PlayerAnimator : MonoBehaviour
{
	private Animator animator;

	public void SetAnimator(Animator animator)
	{
		this.animator = animator;
	}

	public void ForceLoopingRunAnimation(bool loop)
	{
		animator.SetBool("isRunning", loop);
	}

	public void ForceCharacterGlideAnimation()
	{
		animator.Play("GliderIdle");
	}
}
