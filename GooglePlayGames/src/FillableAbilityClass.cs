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
		base.Awake();
		abilityPowerLevel = 0;
		abilityReady = false;
		canFill = true;
		F_EventManager.AddListener(AUTO_FILL_ACTIVE_ABILITIES, AutoFillAbility);
		F_EventManager.AddListener(GameManager.RACE_START, Reset);
		F_EventManager.AddListener(GameOverPanel.PLAYER_DIED, PlayerDied);
		F_EventManager.AddListener("PlayerContinuedPlaying", PlayerContinued);
	}

	protected override void OnDestroy()
	{
		F_EventManager.RemoveListener(this);
		base.OnDestroy();
	}
	
	/// <summary>
	/// Fills the ability up to its maximum; once full, it is ready.
	/// </summary>
	protected virtual void UpdateAbilityPowerLevel(float fill_amount)
	{
		if (!canFill)
			return;
		abilityPowerLevel = Mathf.Clamp(abilityPowerLevel + fill_amount, 0f, ABILITY_MAX_POWER_LEVEL);
		if (!abilityReady && abilityPowerLevel >= ABILITY_MAX_POWER_LEVEL)
			IncrementPowerLevel();
		abilityReady = abilityPowerLevel >= ABILITY_MAX_POWER_LEVEL;
	}
		
	protected virtual void Update()
	{
		abilityReady = abilityPowerLevel >= ABILITY_MAX_POWER_LEVEL;
	}
	
	// EVENTS /////////////////////////////////////////////////////////////////////////////////
	protected virtual void Reset(EventParamsInfo epi)
	{
		Reset();
	}
	
	protected virtual void PlayerDied(EventParamsInfo epi)
	{
		canFill = false;
	}
	
	protected virtual void PlayerContinued(EventParamsInfo epi)
	{
		canFill = true;
	}
	
	/// <summary>
	/// Unity also calls a parameterless Reset in the editor when the component is added or reset.
	/// </summary>
	public void Reset()
	{
		abilityPowerLevel = 0;
		abilityReady = false;
		canFill = true;
		ResetPowerLevel();
	}
	
	// E V E N T   H A N D L E R S   F O R M       ////////////////////////////////
	private void AutoFillAbility (EventParamsInfo epi)
	{
		UpdateAbilityPowerLevel(ABILITY_MAX_POWER_LEVEL);
	}
}
