using UnityEngine;

/// <summary>
/// A glider's animation: the animator its moves play on.
/// </summary>
public class GliderAnim : BaseMonoBehaviour
{
	public Animator BaseAnimator;
}
