using System;
using System.Collections.Generic;
using UnityEngine;

public class HintCollider : MonoBehaviour
{
	/// <summary>
	/// Values are bit flags and combine, so ENTER | EXIT is 0x05 and covers both events.
	/// </summary>
	[Flags]
	public enum TriggerEventType
	{
		NONE             = 0x00,
		ENTER            = 0x01,
		STAY             = 0x02,
		EXIT             = 0x04
	}
	
	/// <summary>
	/// Each event has two tables keyed by the other collider's tag: actions that take the collider
	/// and actions that take nothing.
	/// </summary>
	private Dictionary<string, Action<Collider>> enterColliderActionsByTag;
	private Dictionary<string, Action> enterBlankActionsByTag;
	
	private Dictionary<string, Action<Collider>> stayColliderActionsByTag;
	private Dictionary<string, Action> stayBlankActionsByTag;
	
	private Dictionary<string, Action<Collider>> exitColliderActionsByTag;
	private Dictionary<string, Action> exitBlankActionsByTag;
	
	public void AddCollisionEvent(string colliderTag, Action<Collider> action, TriggerEventType tet)
	{}
	
	public void AddCollisionEvent(string colliderTag, Action action, TriggerEventType tet)
	{}
    
	private void OnTriggerEnter( Collider col )
	{}
	
	private void OnTriggerStay( Collider col )
	{}
	
	private void OnTriggerExit( Collider col )
	{}
}
