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
		base.Awake();
		glidewingParent = GetComponentInParent<TrackGlidewing>();
		isPlayer = glidewingParent != null && glidewingParent.gameObject.CompareTag(DashConstants.PLAYER);
		F_EventManager.AddListener(FILL_ABILITY, FillAttackerAbility);
		F_EventManager.AddListener(ClassAbilityData.ATTACKER, AttackerAbilityEventHandler);
		F_EventManager.AddListener(Collectible.MISSILE_POWERUP_COLLECTED, MissilePowerupCollectedEventHandler);
	}
	
	protected override void Update()
	{
		// Base update runs first, so the events dispatched below see this frame's state from the
		// base class.
		base.Update();

		DispatchEvents();
	}
	
	// --- EVENTS --- //
	
	/// <summary>
	/// The player's ability tells the HUD how full it is and whether it is ready.
	/// </summary>
	private void DispatchEvents()
	{
		if (!isPlayer)
			return;
		F_EventManager.SendEvent(FILL_PERCENTAGE, new EventParamsInfo(abilityPowerLevel / ABILITY_MAX_POWER_LEVEL) { sender = glidewingParent.gameObject });
		F_EventManager.SendEvent(abilityReady ? ABILITY_READY : ABILITY_NOT_READY, new EventParamsInfo(abilityReady) { sender = glidewingParent.gameObject });
	}
	
	/// <summary>
	/// The event fills its racer's ability (or, sent by nobody, the player's) by its amount.
	/// </summary>
	private void FillAttackerAbility(EventParamsInfo epi)
	{
		if (!IsFor(epi))
			return;
		UpdateAbilityPowerLevel((float)EventParamsInfo.GetDouble(epi));
	}
	
	/// <summary>
	/// Fires the full ability: a missile leaves the racer's launcher and the ability empties.
	/// </summary>
	private void AttackerAbilityEventHandler(EventParamsInfo epi)
	{
		if (!IsFor(epi) || !abilityReady)
			return;
		activateHealthClass.CurrentActivationTime = Time.time;
		GlideManager.Instance.AbilityHandler.ExecuteOffensiveItem(glidewingParent.gameObject, null);
		if (isPlayer)
			RunInfo.attacksUsed++;
		Reset();
	}
	
	/// <summary>
	/// A missile power-up taken by the racer fills its ability at once.
	/// </summary>
	private void MissilePowerupCollectedEventHandler(EventParamsInfo epi)
	{
		if (epi.sender == null || glidewingParent == null || epi.sender != glidewingParent.gameObject)
			return;
		UpdateAbilityPowerLevel(ABILITY_MAX_POWER_LEVEL);
	}

	private bool IsFor(EventParamsInfo epi)
	{
		return glidewingParent != null && (epi.sender == glidewingParent.gameObject || (epi.sender == null && isPlayer));
	}
}
