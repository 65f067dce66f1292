/*
 * Fills a row of ability slots before a race and runs a rewarded-ad button. On start, and on each
 * FORCE_UPDATE event, every slot first gives its ability back. AutoEquipStockAbilities then fills
 * the slots with the flagged stock abilities and with owned, appropriate ones, each placed through
 * EquipAbility into the first slot whose ability is empty. Watching an ad greys the screen until
 * the AD_REWARD event, which adds 10 to the saved score multiplier that Update shows every frame.
 */
using UnityEngine;
using System.Collections.Generic;
using App42.ServiceApi.Game;

public class EquipAbilities : BaseMonoBehaviour, F_EventListener
{
    private const string ADCOLONY_ZONE = "abilityZone";
	/// <summary>
	/// Any F_EventManager post of this name re-runs the clear and auto-equip, as Start does.
	/// </summary>
	public const string FORCE_UPDATE = "FORCE_UPDATE";

	[SerializeField] private FE_AbilitySlot[] ability_slots;
	[SerializeField] private TextMeshPlus multiplierText;
	[SerializeField] private F_Button watchADButton;
	[SerializeField] private GameObject greyBackground;
	[SerializeField] private GameObject loadingCircle;
	[SerializeField] private F_Grid gridPlacement;

	/// <summary>
	/// The slots start from the owned stock abilities; the ad button shows when an ad is ready.
	/// </summary>
	protected void Start()
	{
		AddButtonClickListener(watchADButton, OnWatchADClick);
		F_EventManager.AddListener(FORCE_UPDATE, HandleExternalForceUpdate);
		EventManager.Instance.AddListener(EventId.AD_REWARD, HandleAdFinishedEvent);
		// Only Start can enable the button, and only if an ad is ready now; both ad handlers below
		// disable it.
		SetAdButton(AdManager.GetInstance().IsReady());
		// Slots give their abilities back before auto-equip fills them again.
		ClearAbilities();
		AutoEquipStockAbilities();
	}
	
	/// <summary>
	/// The label reads "Watch 30 seconds to +10" when active and "Watch again in 30 seconds to +10"
	/// otherwise.
	/// </summary>
	private void SetAdButton(bool active)
	{
		watchADButton.IsInteractible = active;
        string text = "";

        if (active == true) text = "Watch ";
        else text = "Watch again in ";
        
        text += "30 seconds to +10";
        watchADButton.SetButtonLabel(text);
	}

	private void Update()
	{
		// Rebuilt each frame, so the ad handler's change shows on the next frame; a multiplier of
		// 5 reads "x5".
		multiplierText.text = "x" + DashApplication.saveData.scoreMultiplier;
	}

	private void ClearAbilities()
	{
		// An unassigned slot array is skipped.
		if (ability_slots != null)
		{
			foreach (FE_AbilitySlot slot in ability_slots)
			{
				slot.AddAbilityUse();
			}
		}
	}
	private void AutoEquipStockAbilities()
	{
		// Counts calls rather than slots filled: each EquipRandomAbility call counts as one even
		// though it can fill several slots. EquipAbility itself drops an id when no slot is empty.
		int abilitiesEquiped = 0;
		// Stock abilities go in a fixed order (dizzy spell, moonshot, mushroom bounce), each only
		// while the count is below the slot count. With three slots and all three flags set, both
		// later calls are skipped.
		if (AbilitiesInfo.singleton.HasDizzySpell == true && abilitiesEquiped < ability_slots.Length)
		{
			EquipAbility(AbilityCollectionManager.DIZZY_SPELL_ABILITY_NAME);
			abilitiesEquiped++;
		}
		if (AbilitiesInfo.singleton.HasMoonshot == true && abilitiesEquiped < ability_slots.Length)
        {
            EquipAbility(AbilityCollectionManager.MOONSHOT_ABILITY_NAME);
            abilitiesEquiped++;
        }
        if (AbilitiesInfo.singleton.HasMushroomBounce == true && abilitiesEquiped < ability_slots.Length)
		{
			EquipAbility(AbilityCollectionManager.MUSHROOM_BOUNCE_ABILITY_NAME);
			abilitiesEquiped++;
		}
		if (abilitiesEquiped < ability_slots.Length)
		{
			EquipRandomAbility();
			abilitiesEquiped++;
		}
		if (abilitiesEquiped < ability_slots.Length)
		{
			EquipRandomAbility();
			abilitiesEquiped++;
		}
	}
	/// <summary>
	/// Places the id in the first slot whose ability is exactly the empty string; a null ability
	/// does not match this test. With no such slot, the id is dropped without notice.
	/// </summary>
	private void EquipAbility(string abilityID)
	{
		FE_AbilitySlot abilityClaim = null;
		foreach (FE_AbilitySlot slot in this.ability_slots)
		{
			if (slot.ability == "")
			{
				abilityClaim = slot;
				break;
			}
		}

		if (abilityClaim != null)
		{
			abilityClaim.ability = abilityID;
			abilityClaim.EquipAbility();
		}
	}

	private void AddButtonClickListener(F_Button button, System.Action<F_Button> listener)
	{
		button.OnRelease += listener;
	}
	
	/// <summary>
	/// Shows the ability zone's ad when one is ready; the screen waits greyed out for it to end.
	/// </summary>
	private void OnWatchADClick(F_Button button)
	{
		// Readiness is checked again at click time, and a button left enabled just disables
		// itself.
		if (!AdManager.GetInstance().IsReady())
		{
			SetAdButton(false);
			return;
		}
		// The overlay and spinner stay up until HandleAdFinishedEvent hides them.
		greyBackground.SetActive(true);
		loadingCircle.SetActive(true);
		AdManager.GetInstance().AdID = ADCOLONY_ZONE;
		AdManager.GetInstance().View();
	}
	
	// for second chance
	private void HandleExternalForceUpdate(EventParamsInfo epi)
	{
		ClearAbilities();
		AutoEquipStockAbilities();
	}
		
	/// <summary>
	/// Fills slots whose ability is null or empty with appropriate abilities in list order, and
	/// stops at the first ability that finds no free slot.
	/// </summary>
	private void EquipPurchasableAbilities()
	{
		List<Ability> abilities = AbilityCollectionManager.Instance.GetAppropriateAbilities();
		FE_AbilitySlot equipAbilitySlot = null;
		for (int i = 0; i < abilities.Count; i++)
		{
			equipAbilitySlot = null;
			for (int j = 0; j < this.ability_slots.Length; j++)
			{
				if (string.IsNullOrEmpty(this.ability_slots[j].ability))
				{
					equipAbilitySlot = this.ability_slots[j];
					break;
				}
			}

			if (equipAbilitySlot == null)
			{
				break;
			}
			
			equipAbilitySlot.ability = abilities[i].AbilityId;
			equipAbilitySlot.EquipAbility();
		}
	}

	protected override void OnDestroy()
	{
        this.RemoveAllEventListeners();
	}
	
	/// <summary>
	/// A watched ad gives +10 to the score multiplier, saved; the button waits for the next one.
	/// </summary>
	private void HandleAdFinishedEvent(EventParamsInfo epi)
	{
		greyBackground.SetActive(false);
		loadingCircle.SetActive(false);
		// Example: a multiplier of 5 becomes 15 and is saved before the button is disabled.
		DashApplication.saveData.scoreMultiplier += 10;
		PersistentDataManager.Save();
		SetAdButton(false);
	}	
	
	/// <summary>
	/// Walks the owned ids in their own order and offers each one that is appropriate to
	/// EquipAbility, which drops any id left over once the free slots are gone.
	/// </summary>
	private void EquipRandomAbility()
	{
        // Copy of the owned ids, so the loop below walks a list of its own.
        List<string> ownedAbilities = new List<string>();

        foreach (string abilityId in AbilitiesInfo.singleton.Abilities)
		{
			ownedAbilities.Add(abilityId);
		}
        List<string> abilityIDs = AbilityCollectionManager.Instance.Abilities;
        // Keeps only ids that are both appropriate and owned.
        abilityIDs.RemoveAll
        (
            ability => !AbilityCollectionManager.Instance.IsAbilityAppropriate(ability) || !AbilitiesInfo.singleton.IsAbilityOwned(ability)
        );
        for (int i = 0; i < ownedAbilities.Count; i++)
        {
            if (abilityIDs.Contains(ownedAbilities[i]))
            {
                EquipAbility(ownedAbilities[i]);
            }
        }
	}

	/// <summary>
	/// Counterpart to AddButtonClickListener; it unsubscribes the same delegate from OnRelease.
	/// </summary>
	private void RemoveButtonClickListener( F_Button button, System.Action<F_Button> listener )
    {
        button.OnRelease -= listener;
    }

}
