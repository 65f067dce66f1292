/*
 * The first time the player enters, puts the world_boss container's active child named bossName on
 * enterSpline at this trigger's position, then posts START_BOSS for BossAI.
 */
using UnityEngine;

public class BossStartTrigger : BaseMonoBehaviour
{
	[SerializeField]
	private string bossName; // must be the same as the worldBoss object (which is a child of the "world_boss" container object!)
	[SerializeField]
	private Spline enterSpline;
	/// <summary>
	/// Set after the first player entry, so later entries do nothing.
	/// </summary>
	private bool started = false;

	public const string BOSS_NAME = "world_boss";

	void OnTriggerEnter(Collider _collider)
	{
		if( !started )
		{
			if( _collider.CompareTag("P3D_Player") )
			{
				StartBoss();
				started = true;
			}
			else
			{
				// A collider without the player tag only logs this; the trigger stays able to
				// start.
				Debug.LogError("Non-player object tagged with Player collided with boss start trigger!", gameObject);
			}
		}
	}
	
	void StartBoss()
	{
		GameObject boss = null;
		
		foreach( GameObject root in MonoBehaviour.FindObjectsOfType(typeof(GameObject)) )
		{
			if( root.name == BOSS_NAME )
			{
				boss = root;
				break;
			}
		}
		
		// The first Transform found is the container's own, and iterating a Transform walks its
		// direct children, so only those are checked.
		foreach( Transform child in boss.GetComponentInChildren<Transform>() )
		{
			if( child.gameObject.name == bossName && child.gameObject.activeSelf == true)
			{
				child.gameObject.GetComponent<SplineMover>().SetSpline(enterSpline);
				child.gameObject.GetComponent<SplineMover>().SetCurrentPos(transform.position);
			}
		}
		
		EventManager.Instance.PostEvent(BossAI.START_BOSS, EventAction.FireAndForget);
	}
}
