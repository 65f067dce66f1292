/*
 * A bullet that, when it touches a valid target, tags itself as used, spawns the manager's
 * destruction effect, raises a player-damage event, plays a hit sound, and destroys both itself
 * and what it hit. Which targets count is decided by tag, and for AI enemies by their
 * validHitObject flag.
 */
using UnityEngine;

public class EnvironmentBullet : BaseMonoBehaviour, F_EventListener
{
	private bool validTriggerObject;
	/// <summary>
	/// Supplies the destruction effect, and holds the effects spawned.
	/// </summary>
	public EnemyManager manager;
	
	void OnTriggerEnter(Collider col)
	{
		// The tag is reset on every entry so another bullet touching this one sees a live
		// EnvironmentBullet until it is used.
		gameObject.tag = "EnvironmentBullet";
		validTriggerObject = false;
	
		// When an AI enemy has both components, the Kickback flag wins. When it has neither, the
		// hit is ignored.
		if (col.gameObject.tag == "Computer_AI")
		{
			if(col.gameObject.GetComponent<EnemyComputerAI_Kickback>() != null)
			{
				validTriggerObject = col.gameObject.GetComponent<EnemyComputerAI_Kickback>().validHitObject;
			}
			else if(col.gameObject.GetComponent<EnemyComputerAI>() != null)
			{
				validTriggerObject = col.gameObject.GetComponent<EnemyComputerAI>().validHitObject;
			}
		}
		else if (col.gameObject.tag == "MainPlayer" || col.gameObject.tag == "Player")
		{
			validTriggerObject = true;
		}
		else if (col.gameObject.tag == "EnvironmentBullet")
		{
			validTriggerObject = true;
		}
		
		if (validTriggerObject == true)
		{
			// Retagging first means a bullet touching this one afterwards no longer matches the
			// EnvironmentBullet tag.
			gameObject.tag = "EnvironmentBulletUsed";
			
			GameObject sparks = manager != null ? Instantiate(manager.enemyNormalDestructionFX, transform.position, transform.rotation) as GameObject : null;
			
			EventManager.SendEvent(new EventParamsInfo(GameEventTypes.Event_PlayerTakeDamage, this.gameObject, GameEventTypes.Event_PlayerTakeDamage));
			Audio.Instance.PlaySound(SfxEnum.playerHitByEnemy);
			
			if (manager != null)
				GameData.DestroyedEnemiesCount++;
			
			if (sparks != null)
			{
				sparks.transform.localScale = transform.localScale;
				sparks.transform.parent = manager.gameObject.transform;
			}
			
			this.transform.parent = col.gameObject.transform.parent;			
			
			Destroy(col.gameObject);
			Destroy(gameObject);
		}
	}
}
