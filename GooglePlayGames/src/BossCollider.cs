/*
 * On Start, posts one TAKE_DAMAGE for its boss, which BossAI counts as a single hit.
 */
using UnityEngine;

public class BossCollider : BaseMonoBehaviour
{
	[SerializeField]
	private BossAI boss;

	// Use this for initialization
	void Start ()
	{
		EventManager.Instance.PostEvent(BossAI.TAKE_DAMAGE, EventAction.FireAndForget, new TakeDamageParamInfo(boss.gameObject, 1));
	}
}
