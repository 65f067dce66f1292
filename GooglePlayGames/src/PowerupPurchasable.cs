/*
 * A shop row for one powerup. It shows the powerup's level as lit pips with a count and sells the
 * next level through its purchase button. It also expands or collapses, which changes the height
 * the shop lays it out with. When its own button reports a paid purchase, the row tells
 * ShopPurchasableManager of the upgrade and redraws the pips.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerupPurchasable : ShopPurchasable, F_EventListener
{
	[SerializeField] private F_Button expandButton;

	[SerializeField] private GameObject bestDealIcon;
	[SerializeField] private GameObject popularIcon;

	[SerializeField] private GameObject expandedRoot;
	[SerializeField] private GameObject collapsedRoot;

	[SerializeField] private GameObject checkmark;

	[SerializeField] private TextMeshPlus title;
	[SerializeField] private TextMeshPlus description;

	[SerializeField] private tk2dSprite icon;

	[SerializeField] private List<GameObject> levelPipsOff;
	[SerializeField] private List<GameObject> levelPipsOn;

	[SerializeField] private PurchaseButton purchaseLevelButton;

	[SerializeField] private TextMeshPlus progress;

	[SerializeField] private float ySpacing;
	[SerializeField] private float ySpacingCollapsed;

	private bool isExpanded;
	/// <summary>
	/// isExpanded drives Height and expanded drives the toggle; Expand and Collapse always set both
	/// together.
	/// </summary>
	private bool expanded;

	private string itemId;

	/// <summary>
	/// The row's height in the shop's list, expanded or collapsed, and half of it.
	/// </summary>
	public float Height
	{
		get { return isExpanded ? ySpacing : ySpacingCollapsed; }
	}

	public float Extent
	{
		get { return Height / 2f; }
	}

	protected override void Start()
	{
		expandButton.OnClick += OnExpand;
		F_EventManager.AddListener(PurchaseButton.PURCHASE_SUCCESS, OnAbilityPurchased);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		expandButton.OnClick -= OnExpand;
		this.RemoveAllEventListeners();
	}

	/// <summary>
	/// One pip a level, so the powerup's top level is its pip count; a level is bought at the
	/// catalogue's price for it.
	/// </summary>
	public void Init(ShopPurchasableManager.AbilityItem item)
	{
		itemId = item.abilityId;
		title.SetLocalizedText(item.abilityId);
		description.SetLocalizedText(item.abilityId + "_desc");
		icon.SetSprite(item.ui);
		bestDealIcon.SetActive(item.state == ShopPurchasableManager.ShopItem.State.BestDeal);
		popularIcon.SetActive(item.state == ShopPurchasableManager.ShopItem.State.Popular);

		purchaseLevelButton.productId = item.abilityId;
		RefreshAbility();
		Collapse();
	}

	private void OnExpand(F_Button button)
	{
		if (expanded)
		{
			Collapse();
		}
		else
		{
			Expand();
		}
		// Posts the row's parent, or null when unparented, with EXPAND_ITEM_CHANGED, since the
		// row's Height has just changed.
		EventManager.Instance.PostEvent(EXPAND_ITEM_CHANGED, EventAction.FireAndForget, transform.parent == null ? null : transform.parent.gameObject);
	}

	private void RefreshAbility()
	{
		int level = SkillUpgrades.instance.GetLevel(itemId);
		// Pip i is on below the level, and its off pip shows otherwise. Level 2 of 5 lights pips 0
		// and 1, shows 2/5 and prices the button for the upgrade from level 2. levelPipsOff needs
		// as many entries as levelPipsOn.
		for (int i = 0; i < levelPipsOn.Count; i++)
		{
			levelPipsOn[i].SetActive(i < level);
			levelPipsOff[i].SetActive(i >= level);
		}
		progress.text = level + "/" + levelPipsOn.Count;

		// At or above the pip count, the row shows the checkmark, hides the button and sets no
		// price.
		bool maxed = level >= levelPipsOn.Count;
		checkmark.SetActive(maxed);
		purchaseLevelButton.hidden = maxed;
		if (!maxed)
		{
			purchaseLevelButton.SetCost(PriceCatalogue.GetPowerupUpgradePrice(itemId, level));
		}
	}

	/// <summary>
	/// This row's button has been paid: the powerup goes up a level.
	/// </summary>
	private void OnAbilityPurchased(EventParamsInfo epi)
	{
		// Purchase buttons post PURCHASE_SUCCESS with themselves as the value. Any other value,
		// such as a bundle popup's string, fails this check, so rows ignore purchases that aren't
		// theirs.
		if (epi.value as PurchaseButton != purchaseLevelButton)
		{
			return;
		}
		ShopPurchasableManager.Instance.OnPowerupLevelPurchased(purchaseLevelButton);
		RefreshAbility();
	}

	private void OnPurchaseManagerReconnected(EventParamsInfo epi)
	{
		RefreshAbility();
	}

	private void ToggleExpandButton()
	{
		expandButton.gameObject.SetActive(!expanded);
	}

	public void Expand()
	{
		isExpanded = true;
		expanded = true;
		expandedRoot.SetActive(true);
		collapsedRoot.SetActive(false);
		ToggleExpandButton();
	}

	public void Collapse()
	{
		isExpanded = false;
		expanded = false;
		expandedRoot.SetActive(false);
		collapsedRoot.SetActive(true);
		ToggleExpandButton();
	}
}
