using UnityEngine;

public class MecanimBehaviour : MonoBehaviour
{
	/// <summary>
	/// Public, so it can be assigned in the Inspector.
	/// </summary>
	public Animator animator;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnAnimation(string anim, bool on, bool interrupt)
	{
	}
}
