using UnityEngine;

public class AttackerAbilityClass : FillableAbilityClass
{
	// combo points = current * base * multipliers
	public const string FILL_PERCENTAGE = "attacker_fill_percentage";
	/// <summary>
	/// Event names. Listeners must use these exact strings.
	/// </summary>
	public const string ABILITY_READY = "attacker_ability_ready";
	public const string ABILITY_NOT_READY = "attacker_ability_not_ready";
	public const string FILL_ABILITY = "fill_attacker";

	private bool isPlayer;
	protected TrackGlidewing glidewingParent;
	public ActivateHealthClass activateHealthClass = new ActivateHealthClass();
	
	protected override void Awake()
	{
	}
	
	protected override void Update()
	{
		// Base update runs first, so the events dispatched below see this frame's state from the
		// base class.
		base.Update();

		DispatchEvents();
	}
	
	// --- EVENTS --- //
	
	private void DispatchEvents()
	{
	}
	
	private void FillAttackerAbility(EventParamsInfo epi)
	{
	}
	
	private void AttackerAbilityEventHandler(EventParamsInfo epi)
	{
	}
	
	private void MissilePowerupCollectedEventHandler(EventParamsInfo epi)
	{
	}
}
