/*
 * Routes Unity trigger events to callbacks chosen by the other collider's tag. Callers register an
 * action with a tag and a mask of events, and Add merges it into the table of each chosen event,
 * combining it with any action already held for that tag. When Unity reports an enter, stay or
 * exit, Run looks the other collider's tag up in that event's two tables and calls the
 * collider-taking action first, then the parameterless one. Tables are created on first
 * registration, so an event with nothing registered costs only a null check.
 */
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
	{
		// Each set bit registers the same action once for that event; NONE registers nothing.
		if ((tet & TriggerEventType.ENTER) != 0)
			Add(ref enterColliderActionsByTag, colliderTag, action);
		if ((tet & TriggerEventType.STAY) != 0)
			Add(ref stayColliderActionsByTag, colliderTag, action);
		if ((tet & TriggerEventType.EXIT) != 0)
			Add(ref exitColliderActionsByTag, colliderTag, action);
	}
	
	public void AddCollisionEvent(string colliderTag, Action action, TriggerEventType tet)
	{
		if ((tet & TriggerEventType.ENTER) != 0)
			Add(ref enterBlankActionsByTag, colliderTag, action);
		if ((tet & TriggerEventType.STAY) != 0)
			Add(ref stayBlankActionsByTag, colliderTag, action);
		if ((tet & TriggerEventType.EXIT) != 0)
			Add(ref exitBlankActionsByTag, colliderTag, action);
	}

	/// <summary>
	/// The table is passed by ref so it can be created here on first use. A second action under the
	/// same tag is combined into a multicast delegate, so both run in the order they were added,
	/// and adding one action twice makes it run twice.
	/// </summary>
	private static void Add<T>(ref Dictionary<string, T> actionsByTag, string colliderTag, T action) where T : Delegate
	{
		if (actionsByTag == null)
			actionsByTag = new Dictionary<string, T>();
		T existing;
		actionsByTag[colliderTag] = actionsByTag.TryGetValue(colliderTag, out existing) ? (T)Delegate.Combine(existing, action) : action;
	}

	private static void Run(Dictionary<string, Action<Collider>> colliderActions, Dictionary<string, Action> blankActions, Collider col)
	{
		Action<Collider> colliderAction;
		// A tag with no entry does nothing; lookup is by exact tag string.
		if (colliderActions != null && colliderActions.TryGetValue(col.tag, out colliderAction))
			colliderAction(col);
		Action blankAction;
		if (blankActions != null && blankActions.TryGetValue(col.tag, out blankAction))
			blankAction();
	}
    
	private void OnTriggerEnter( Collider col )
	{
		Run(enterColliderActionsByTag, enterBlankActionsByTag, col);
	}
	
	/// <summary>
	/// Unity calls this on every physics step while the colliders overlap, so STAY actions run
	/// repeatedly.
	/// </summary>
	private void OnTriggerStay( Collider col )
	{
		Run(stayColliderActionsByTag, stayBlankActionsByTag, col);
	}
	
	private void OnTriggerExit( Collider col )
	{
		Run(exitColliderActionsByTag, exitBlankActionsByTag, col);
	}
}
