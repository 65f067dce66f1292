/*
 * Lets a caller wait out the NIS camera's current animation: if the animator's base layer is
 * playing the AI intro or death state, ContinueInterruption yields for that state's length, and
 * otherwise it ends at once.
 */
using UnityEngine;
using System.Collections;

public class NISCam : MonoBehaviour 
{
	[SerializeField]
	private Camera NISCamera;

	[SerializeField]
	private Animator NISAnimator;

	private const string AI_INTRO_CAM = "Base Layer.AI_Intro_Cam"; 
	private bool playerContinue;
	private const string DEATH_CAM = "Base Layer.Death_Cam"; 

	public IEnumerator ContinueInterruption()
	{
		AnimatorStateInfo info = NISAnimator.GetCurrentAnimatorStateInfo(0);

		if(info.IsName(AI_INTRO_CAM))
		{
			Debug.Log ("Enter AI.");
			// Play the AI intro cam logic!
			yield return new WaitForSeconds(info.length);
		}
		else if(info.IsName(DEATH_CAM))
		{
			Debug.Log ("Enter Death.");
			// Play the Death logic :(
			yield return new WaitForSeconds(info.length);
		}
	}
}
