using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop row for an AbilityItem, with expanded and collapsed views, separate lists of off and on
/// level pips, a progress label and its own purchase button.
/// </summary>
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
	}

	protected override void OnDestroy()
	{
	}

	public void Init(ShopPurchasableManager.AbilityItem item)
	{
	}

	private void OnExpand(F_Button button)
	{
	}

	private void RefreshAbility()
	{
	}

	private void OnAbilityPurchased(EventParamsInfo epi)
	{
	}

	private void OnPurchaseManagerReconnected(EventParamsInfo epi)
	{
	}

	private void ToggleExpandButton()
	{
	}

	public void Expand()
	{
	}

	public void Collapse()
	{
	}
}
