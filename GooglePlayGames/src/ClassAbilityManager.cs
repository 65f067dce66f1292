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
		base.Awake();
		F_EventManager.AddListener(SPD_AudioLogic.ACTIVATED_COIN_SPLITTER, CoinSplitterActivated);
		F_EventManager.AddListener(SPD_AudioLogic.DEACTIVATED_COIN_SPLITTER, CoinSplitterDeactivated);
	}

	protected override void OnDestroy()
	{
		F_EventManager.RemoveListener(this);
		base.OnDestroy();
	}

	/// <summary>
	/// While the coin splitter power-up runs, each coin taken splits in two.
	/// </summary>
	private bool coinSplitterActive;

	public bool CoinSplitterActive
	{
		get { return coinSplitterActive; }
	}

	private void CoinSplitterActivated(EventParamsInfo epi)
	{
		coinSplitterActive = true;
	}

	private void CoinSplitterDeactivated(EventParamsInfo epi)
	{
		coinSplitterActive = false;
	}
	
	// dealing with grabbing a coin and determining how many coins to drop

	// there is a list of class ability "coin grab listeners", which are iterated through until
	// a class ability is in the pipeline and handles the change in the CollectionEvent,
	// e.g. by changing the coin value.
	public void GetCoinCollected(GameObject go,
                                 CollectionEvent _in_out_collection_event)
	{
		_in_out_collection_event.wasSplitterActive = coinSplitterActive;
		_in_out_collection_event.adjusted_amount_after_all_modifiers = _in_out_collection_event.amount * (coinSplitterActive ? 2 : 1);
	}
}
