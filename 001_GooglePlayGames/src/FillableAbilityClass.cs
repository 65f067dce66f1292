using UnityEngine;

public class FillableAbilityClass : ClassAbility, F_EventListener
{	
	public const string AUTO_FILL_ACTIVE_ABILITIES = "AUTO_FILL_ACTIVE_ABILITIES";
	
	// Power level is the frame by frame refreshed power value that is calculated for the
	// functional and visual representation of the ability's power - the outermost layer, or the partial layer the player sees.
	protected float abilityPowerLevel; 
	/// <summary>
	/// A public field, not a const, despite its name, so each component can set it in the
	/// inspector. It is 1.0 by default.
	/// </summary>
	public float ABILITY_MAX_POWER_LEVEL = 1.0f;
	
	// This is the flag that determines whether or not the user can use the ability
	protected bool abilityReady;
	protected bool canFill;
	
	// MONO BEHAVIOUR METHODS /////////////////////////////////////////////////////////////////
	protected override void Awake()
	{
	}
	
	protected virtual void UpdateAbilityPowerLevel(float fill_amount)
	{
	}
		
	protected virtual void Update()
	{
	}
	
	// EVENTS /////////////////////////////////////////////////////////////////////////////////
	protected virtual void Reset(EventParamsInfo epi)
	{
	}
	
	protected virtual void PlayerDied(EventParamsInfo epi)
	{
	}
	
	protected virtual void PlayerContinued(EventParamsInfo epi)
	{
	}
	
	/// <summary>
	/// Unity also calls a parameterless Reset in the editor when the component is added or reset.
	/// </summary>
	public void Reset()
	{
	}
	
	// E V E N T   H A N D L E R S   F O R M       ////////////////////////////////
	private void AutoFillAbility (EventParamsInfo epi)
	{
	}
}
