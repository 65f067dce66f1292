using UnityEngine;
using AnimationOrTween;

/// <summary>
/// Plays the damage effects on the boss art, one action per hit, when BOSS_TOOK_DAMAGE is posted.
/// </summary>
public class BossArt : BaseMonoBehaviour, F_EventListener
{
	[System.Serializable]
	private class BossDamageAction
	{
		public GameObject animatedObject;
		public string otherObjectName;
		public string animName;
		public GameObject particleEffect;
		public GameObject hideObject;
	}

	private GameObject worldBossParent;
	private int totalBossHealth;

	[SerializeField]
	private BossDamageAction[] damageActions;

	void Awake()
	{
		EventManager.Instance.RegisterEventListener(BossAI.BOSS_TOOK_DAMAGE, BossDamageEvent);
	}

	// Use this for initialization
	void Start ()
	{
		worldBossParent = null;

		// Scans every GameObject in the scene and uses the first one named world_boss.
		foreach( GameObject root in MonoBehaviour.FindObjectsOfType(typeof(GameObject)) )
		{
			if( root.name == "world_boss" )
			{
				worldBossParent = root;
				break;
			}
		}

		// Without a world_boss object, the references set in the inspector are kept.
		if( worldBossParent != null )
		{
			foreach( BossDamageAction bda in damageActions )
			{
				if( bda.animatedObject.transform.parent == worldBossParent.transform )
				{
					bda.animatedObject = (Object)worldBossParent.GetComponentInChildren(bda.animatedObject.GetType()) as GameObject;

					if( bda.hideObject != null )
						bda.hideObject = (Object)worldBossParent.GetComponentInChildren(bda.hideObject.GetType()) as GameObject;
				}
				else
				{
					GameObject go = (Object)worldBossParent.GetComponentInChildren(bda.otherObjectName.GetType()) as GameObject;

					bda.animatedObject = (Object)go.GetComponentInChildren(bda.animatedObject.GetType()) as GameObject;

					if( bda.hideObject != null )
						bda.hideObject = (Object)go.GetComponentInChildren(bda.hideObject.GetType()) as GameObject;
				}
			}
		}
	}

	/// <summary>
	/// Expects a HealthParamInfo carrying the health that remains.
	/// </summary>
	void BossDamageEvent(EventParamsInfo epi)
	{
		DoDamageEffect((epi as HealthParamInfo).healthLeft);
	}

	void DoDamageEffect(int healthLeft)
	{
		// The boss loses one health a hit, so the first hit tells the total: what is left after it,
		// plus that hit.
		if( totalBossHealth == 0 )
			totalBossHealth = healthLeft + 1;

		// Counts the hits taken so far and uses the count as an index into damageActions. With a
		// total of 5 and 3 left, index 2 plays.
		int fakeHealth = totalBossHealth - healthLeft;

		// Once the hit count reaches the number of actions, every action is played together.
		if( fakeHealth >= damageActions.Length )
		{
			foreach( BossDamageAction bda in damageActions )
			{
				if( bda.animatedObject != null )
				{
					ActiveAnimation.Play(bda.animatedObject.animation, bda.animName, Direction.Forward);
				}
				
				if( bda.particleEffect != null )
				{
					bda.particleEffect.SetActive(true);
				}
				
				if( bda.hideObject != null )
				{
					bda.hideObject.renderer.enabled = false;
				}
			}
		}
		else
		{
			if( damageActions[fakeHealth].animatedObject != null )
			{
				ActiveAnimation.Play(damageActions[fakeHealth].animatedObject.animation, damageActions[fakeHealth].animName, Direction.Forward);
			}
			
			if( damageActions[fakeHealth].particleEffect != null )
			{
				damageActions[fakeHealth].particleEffect.SetActive(true);
			}
			
			if( damageActions[fakeHealth].hideObject != null )
			{
				damageActions[fakeHealth].hideObject.renderer.enabled = false;
			}
		}
	}
}
