/*
 * When anything not tagged P3D_Enemy enters, disables the tagged enemy's BossAI, moves its
 * SplineMover onto exitSpline from this trigger's position, and posts END_BOSS.
 */
using UnityEngine;

public class BossEndTrigger : BaseMonoBehaviour
{
	[SerializeField]
	private Spline exitSpline;
	
	void OnTriggerEnter(Collider _collider)
	{
		if( !_collider.CompareTag("P3D_Enemy") )
		{
			GameObject go = GameObject.FindGameObjectWithTag("P3D_Enemy");
			go.GetComponent<BossAI>().enabled = false;
			go.GetComponent<SplineMover>().SetSpline(exitSpline);
			go.GetComponent<SplineMover>().SetCurrentPos(transform.position);
			EventManager.Instance.PostEvent(BossAI.END_BOSS, EventAction.FireAndForget);
		}
	}
}
