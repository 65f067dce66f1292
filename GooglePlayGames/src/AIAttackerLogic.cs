/*
 * Fires an AI car's offensive item at the local player when its health activation time is not
 * negative and not active, at least one car is behind it, and 5 s have passed since lastUsedTime.
 */
using UnityEngine;

internal class AIAttackerLogic : AIAbilityLogic {
	private AttackerAbilityClass attackerAbilityClass;
	
	public override void Start()
	{
		base.Start();
		
		attackerAbilityClass = GetComponent<AttackerAbilityClass>();
	}
	
	public override void Update()
	{
		if(attackerAbilityClass.activateHealthClass.CurrentActivationTime >= 0f && !attackerAbilityClass.activateHealthClass.isActive
			&& aiControl.GetNumCarsBehind() > 0 && Time.time - lastUsedTime >= 5f)
		{
			UseAbility();
		}	
	}
	
	protected override void UseAbility ()
	{
		GlideManager.Instance.AbilityHandler.ExecuteOffensiveItem(gameObject, GlideManager.Instance.LocalPlayer);
		lastUsedTime = Time.time;
	}
}
