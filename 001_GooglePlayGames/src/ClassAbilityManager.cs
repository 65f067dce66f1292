using UnityEngine;

//
// MANAGER
// 
// This is the primary ClassAbility Component which controls the use of all the sub-type (Actually inherited Types)
// of the ClassAbility component system
// 
// It's first duty is to setup the correct ClassAbility class for the player.
//
// It's second duty is to take the correct input as to when the appropriate Ability is to be used based
// on the current Ability latch state.
//
// It's third duty is to drive the correct ClassAbility class based on the above two factors.
//
public class ClassAbilityManager : SingletonManager<ClassAbilityManager>, F_EventListener
{
	// MONOBEHAVIOR FUNCTIONS /////////////////////////////////////////////////////////////////
	protected override void Awake()
	{
	}
	
	// dealing with grabbing a coin and determining how many coins to drop

	// there is a list of class ability "coin grab listeners", which are iterated through until
	// a class ability is in the pipeline and handles the change in the CollectionEvent,
	// e.g. by changing the coin value.
	public void GetCoinCollected(GameObject go,
                                 CollectionEvent _in_out_collection_event)
	{}
}
