/*
 * Drives one ability's fill meter, ready glow and button. AttackerAbilityClass.FILL_PERCENTAGE
 * events set the fill, and Update scales each fill mesh from it every frame. A full meter turns on
 * filledEffect and lets the button send ClassAbilityData.ATTACKER with trackedAbility. Death makes
 * the button non-interactive, and "PlayerContinuedPlaying" restores it and empties the meter. Both
 * icon sprites get the same element sprite from the first usable ability.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Updates the visible progress of a single ability.
/// </summary>
public class ActiveIndicator : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    private tk2dSprite abilityIcon;

    [SerializeField]
    private tk2dSprite abilityIconWhite;

    [SerializeField]
    private List<MeshFilter> fillMeshFilters;

    [SerializeField]
    private F_Button button;

    [SerializeField]
    private GameObject filledEffect;

    [SerializeField]
    private F_Animator gateRechargeAnimator;

    [SerializeField]
    private TextMeshPlus uses;

    public const string ATTACKER_ELECTRIC = "icon_attacker_electric";
    public const string ATTACKER_DEATH = "icon_attacker_death";
    public const string ATTACKER_WIND = "icon_attacker_wind";
    public const string ATTACKER_WATER = "icon_attacker_water";
    public const string ATTACKER_FIRE = "icon_attacker_fire";
    public const string ATTACKER_TECH = "icon_attacker_tech";
    public const string ATTACKER_EARTH = "icon_attacker_earth";
    public const string PURPLE_BUTTON = "purple_button";

    public const string ANIMATE_ATTACKER_GATE_RECHARGE = "animate_attacker_gate_recharge";

    /// <summary>
    /// Stored inverted: SetFill(ratio) keeps 1 - ratio. A ratio of 1 leaves 0 here, so Update
    /// scales the meshes to x 0; a ratio of 0.25 leaves 0.75 and scale x 0.15.
    /// </summary>
    private float currentFill;
    /// <summary>
    /// True while the meter is full. It tracks whether filledEffect is on, and it gates the button
    /// click.
    /// </summary>
    private bool refilledMessageSent;

    /// <summary>
    /// Write-only. AnimateGateRecharge reads it to choose which recharge kind animates this
    /// indicator.
    /// </summary>
    private bool isSlotAbility;
    public bool IsSlotAbility
    {
        set
        {
            isSlotAbility = value;
        }
    }
    
    /// <summary>
    /// Compared with the ability string in the static EventParamsInfo.Played, and sent as the
    /// click's payload.
    /// </summary>
    private string trackedAbility;
    public string TrackedAbility
    {
        set
        {
            trackedAbility = value;
        }
    }

    /// <summary>
    /// The icon of the element of the rider's first usable ability.
    /// </summary>
    private void SetupAttackerIcon(tk2dSprite icon)
    {
        // Earth, electricity, tech, wind, water and death get their own sprite. The default branch
        // covers fire and any other name, null included.
        switch (SingletonManager<InGameInventory>.instance.GetFirstUsableAbilityName())
        {
            case Ability.Earth:         icon.SetSprite(ATTACKER_EARTH);     break;
            case Ability.Electricity:   icon.SetSprite(ATTACKER_ELECTRIC);  break;
            case Ability.Tech:          icon.SetSprite(ATTACKER_TECH);      break;
            case Ability.Wind:          icon.SetSprite(ATTACKER_WIND);      break;
            case Ability.Water:         icon.SetSprite(ATTACKER_WATER);     break;
            case Ability.Death:         icon.SetSprite(ATTACKER_DEATH);     break;
            default:                    icon.SetSprite(ATTACKER_FIRE);      break;
        }
    }

    /// <summary>
    /// Follows the attacker ability's fill, the player's death and continue; its button fires it.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        F_EventManager.AddListener(this);
        F_EventManager.AddListener(AttackerAbilityClass.FILL_PERCENTAGE, SetAttackerFill);
        F_EventManager.AddListener(GameOverPanel.PLAYER_DIED, PlayerDied);
        F_EventManager.AddListener("PlayerContinuedPlaying", ContinuedPlaying);
        button.SetClickDelegate(ActivateAttackerAbility);
        // Both icon sprites are set in Awake, before Start, so they show the same element from the
        // first frame.
        SetupAttackerIcon(abilityIcon);
        SetupAttackerIcon(abilityIconWhite);
    }


    private void Update()
    {
        foreach(MeshFilter fillMeshFilter in fillMeshFilters)
        {
            Vector3 scale = fillMeshFilter.transform.localScale;
            // Dividing by 5 caps the scale: a currentFill of 1 gives x 0.2.
            scale.x = currentFill/5;
            fillMeshFilter.transform.localScale = scale;
        }
	}

    #region setter methods

    public void SetFill(float ratio)
    {
        currentFill = 1-ratio;
    }

    #endregion

    #region event handlers

    protected override void Start()
    {
        // By default, we're not in the "click-ready" state.
        filledEffect.SetActive(false);
    }

    protected override void OnDestroy()
    {
        // Because the value is inverted, SetFill(0) stores currentFill 1.
        SetFill(0);
        F_EventManager.RemoveListener(this);
    }

    private void AnimateGateRecharge(EventParamsInfo epi)
    {
        // The recharge kind comes from the static EventParamsInfo.Played, not from epi.
        string recharged = EventParamsInfo.Played;

        // Slot recharges animate only slot indicators, active recharges only the others, and
        // RECHARGED_ALL animates every indicator. Any other value does nothing.
        switch(recharged)
        {
            case RaceConstants.RECHARGED_SLOT_ABILITY:

                if(isSlotAbility)
                {
                    gateRechargeAnimator.Animate(ANIMATE_ATTACKER_GATE_RECHARGE);
                }

                break;

            case RaceConstants.RECHARGED_ACTIVE_ABILITY:

                if(!isSlotAbility)
                {
                    gateRechargeAnimator.Animate(ANIMATE_ATTACKER_GATE_RECHARGE);
                }

                break;

            case RaceConstants.RECHARGED_ALL:

                gateRechargeAnimator.Animate(ANIMATE_ATTACKER_GATE_RECHARGE);

                break;
        }
    }

    /// <summary>
    /// Fills the visual meter when the tracked ability is used.
    /// </summary>
	protected void BoostPadUsed(EventParamsInfo epi)
	{
		string ability = EventParamsInfo.Played;

        if(ability == trackedAbility)
		{
			InGameInventory ingInventory = SingletonManager<InGameInventory>.instance;
			string firstAbility = ingInventory.GetFirstUsableAbilityName();

			// Only the six listed elements set the fill. Through SetFill, the value 1 stores
			// currentFill 0. Fire, or any other first ability, leaves the meter unchanged.
			switch(firstAbility)
			{
			case Ability.Earth:
			case Ability.Electricity:
			case Ability.Tech:
			case Ability.Wind:
			case Ability.Water:
			case Ability.Death:
				SetFill(100/100.0f);
				break;
			}
		}
	}


    /// <summary>
    /// Empties the visual meter when the tracked ability is refilled while energy is available.
    /// </summary>
    protected void AttackRefillActivated(EventParamsInfo epi)
    {
        string ability = EventParamsInfo.Played;
        
		// Nothing happens without energy. When it goes through, SetFill(0) stores currentFill 1,
		// the widest the meshes get.
		if(Data.InGame.EnergyAvailable == true)
		{
		   if (ability == trackedAbility)
		   {
				InGameInventory ingInventory = SingletonManager<InGameInventory>.instance;
				string firstAbility = ingInventory.GetFirstUsableAbilityName();
				
				switch (firstAbility)
				{
				case Ability.Earth:
				case Ability.Electricity:
				case Ability.Tech:
				case Ability.Wind:
				case Ability.Water:
				case Ability.Death:
					SetFill(0/100.0f);
					break;
				}
		   }
		}
    }

    /// <summary>
    /// The event carries how full the ability is; once full, the button glows ready.
    /// </summary>
    private void SetAttackerFill(EventParamsInfo epi)
    {
        // Clamp01 makes values above 1 count as full and negative values count as empty.
        float ratio = Mathf.Clamp01((float)EventParamsInfo.GetDouble(epi));
        SetFill(ratio);
        bool full = ratio >= 1f;
        // The branches only run when the full state changes, so filledEffect toggles once per
        // crossing of full rather than on every event.
        if (full && !refilledMessageSent)
        {
            refilledMessageSent = true;
            filledEffect.SetActive(true);
        }
        else if (!full && refilledMessageSent)
        {
            refilledMessageSent = false;
            filledEffect.SetActive(false);
        }
    }

    /// <summary>
    /// The button fires the player's attacker ability.
    /// </summary>
    private void ActivateAttackerAbility(F_Button button)
    {
        // Clicks before the meter is full do nothing.
        if (!refilledMessageSent)
            return;
        F_EventManager.SendEvent(ClassAbilityData.ATTACKER, new EventParamsInfo(trackedAbility));
    }

    private void PlayerDied(EventParamsInfo epi)
    {
        // refilledMessageSent is left as it is; ContinuedPlaying clears it and makes the button
        // interactive again.
        button.interactive = false;
        filledEffect.SetActive(false);
    }

    private void ContinuedPlaying(EventParamsInfo epi)
    {
        button.interactive = true;
        // Clearing the flag lets the next full fill event turn filledEffect back on.
        refilledMessageSent = false;
        filledEffect.SetActive(false);
        SetFill(0);
    }

    #endregion
}
