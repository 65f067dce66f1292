/*
 * A button that shows one mission reward's icon and amount and reports clicks. Setting reward
 * redraws the display at once. A click dispatches a ClickEvent with the reward for the active
 * panel, then calls RewardGivenHandler. The owner sets that handler to learn which button was
 * used.
 */
using System;
using System.Collections;
using UnityEngine;

public class RewardButton : BaseMonoBehaviour
{
	[SerializeField]
	F_Button button;
	[SerializeField]
	tk2dSprite icon;
	[SerializeField]
	tk2dSprite overlayIcon;
	[SerializeField]
	tk2dTextMesh quantity;

    /// <summary>
    /// Called after the click event, with this button; when null it is skipped.
    /// </summary>
    public Action<RewardButton> RewardGivenHandler;

	MissionReward _reward;
	public MissionReward reward
	{
		get
		{
			return _reward;
		}
		set
		{
			_reward = value;
			UpdateDisplay();
		}
	}

	void UpdateDisplay()
	{
		Hashtable data;
		// A null reward shows the barrier icon and hides the amount; character unlocks also hide
		// the amount.
		if (_reward == null)
		{
			icon.SetSprite("barrier", "barrier");
			quantity.gameObject.SetActive(false);
			return;
		}
		else
		{
			quantity.gameObject.SetActive(!reward.isCharacterUnlock);
		}

		UIMission uiMission;
		// Reward types with no case here keep whatever text and icon were shown before.
		switch (_reward.rewardType)
		{
		case RewardTypeIdentifier.ENERGY:
			string energyCount = _reward.quantity.ToString();
			quantity.text = energyCount.ToString();
			icon.SetSprite("energy", "energy");
			break;
	
		case RewardTypeIdentifier.EXP:
			string expCount = _reward.quantity.ToString();
            quantity.text = Localize.Get(_reward.bonus > 0 ? "exp_bonus" : "exp_plus", expCount);
            icon.SetSprite("exp", "exp");
			break;
		
		case RewardTypeIdentifier.MYSTERY_BOX:
			string boxCount = _reward.quantity.ToString();
			quantity.text = boxCount.ToString();
			icon.SetSprite("btn_shop_bundle", "btn_shop_bundle");
			break;
			
		case RewardTypeIdentifier.COINS:
			string coinCount = _reward.quantity.ToString();
            // A positive bonus picks the bonus wording; both keys get the quantity, e.g. 250 coins
            // with no bonus uses coins_plus with 250.
            quantity.text = Localize.Get(_reward.bonus > 0 ? "coins_bonus" : "coins_plus", coinCount);
			icon.SetSprite("coins", "coins");
			break;
		
		case RewardTypeIdentifier.LIFE_CRYSTALS:
			string crystalCount = _reward.quantity.ToString();
            quantity.text = Localize.Get(_reward.bonus > 0 ? "crystals_bonus" : "crystals_plus", crystalCount);
			icon.SetSprite("crystals", "crystals");
			break;
		
		case RewardTypeIdentifier.GLIDER_PART:
			// Glider parts, rider unlocks, max riders and costumes take their text from UIMission,
			// built from a table holding paramString under the key it expects.
			data = new Hashtable();
			data.Add("glidername", _reward.paramString);
			uiMission = new UIMission(data);
			quantity.text = uiMission.rewardText;
			icon.SetSprite("glider_part", "glider_part");
			break;
		
		case RewardTypeIdentifier.UNLOCK_CHARACTER:
		case RewardTypeIdentifier.MAX_RIDER:
			data = new Hashtable();
			data.Add("charactername", _reward.paramString);
			uiMission = new UIMission(data);
			quantity.text = uiMission.rewardText;
			icon.SetSprite("character_unlock", "character_unlock");
			break;
		
		case RewardTypeIdentifier.COSTUME:
			data = new Hashtable();
			data.Add("charactername", _reward.paramString);
			uiMission = new UIMission(data);
			quantity.text = uiMission.rewardText;
			icon.SetSprite("costume", "costume");
			break;
        
        case RewardTypeIdentifier.ABILITY:
            quantity.text = Localize.text("ability_granted");
            icon.SetSprite("ability", "ability");
            break;
		}
	}

	protected override void Start() {
		base.Start();
		
		AddButtonListener ();
	}
	
	void AddButtonListener ()
	{
		// Without a linked button, the error popup names this object and no click can give the
		// reward.
		if(null != button) {
			button.AddInputDelegate(GiveReward);
		}
		else {
			UIManager.instance.ShowErrorPopup(this.gameObject.name + " - button == NULL");
		}
	}

	void GiveReward(F_Button button) {
        ClickEvent clickEvent = new ClickEvent(_reward, F_PanelManager.Instance.ActivePanel);
        clickEvent.DispatchEvent();
        
		if(RewardGivenHandler != null) {
			RewardGivenHandler(this);
		}
	}
}
