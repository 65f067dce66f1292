using UnityEngine;

/// <summary>
/// Plays one animation on every F_Animator under this object.
/// </summary>
public class F_AnimatorGroup : MonoBehaviour
{
	public void Animate(string animName)
	{
		foreach (F_Animator animator in GetComponentsInChildren<F_Animator>())
			animator.Play(animName);
	}
}
