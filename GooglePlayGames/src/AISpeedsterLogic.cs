/*
 * On lap 1, while the car is not leading and its boost is at least half full, this sends a
 * HitBoost RPC with BOOST_HITS minus one on every frame the condition holds.
 */
using UnityEngine;

internal class AISpeedsterLogic : AIAbilityLogic {
	private FillableBoost fillableBoost;
	
	public override void Start()
	{
		base.Start();
		
		fillableBoost = GetComponent<FillableBoost>();
	}

	public override void Update()
	{
		if(fillableBoost.FactorFilled >= 0.5f && trackGlidewing.lap == 1 && trackGlidewing.LeadingCar != gameObject)
		{
			UseAbility();
		}
	}

	protected override void UseAbility()
	{
		this.SendRPC("HitBoost", false, this.gameObject.GetComponent<FillableBoost>().BOOST_HITS - 1);
	}
}
