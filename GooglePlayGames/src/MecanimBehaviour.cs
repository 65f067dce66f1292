using UnityEngine;

public class MecanimBehaviour : MonoBehaviour
{
	/// <summary>
	/// Public, so it can be assigned in the Inspector.
	/// </summary>
	public Animator animator;

	private void Start()
	{
		if (animator == null)
			animator = GetComponent<Animator>();
	}

	private void Update()
	{
		// A state that has played through hands the animator back to its default.
		if (animator != null && animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
			animator.Stop();
	}

	private void OnAnimation(string anim, bool on, bool interrupt)
	{
		animator.SetBool(anim, on);
		// An interrupting animation starts at once rather than when the current one ends.
		if (on && interrupt)
			animator.Play(anim);
	}
}
