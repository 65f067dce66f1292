using UnityEngine;

/// <summary>
/// Shop row that can be set up either as a currency item or as a bundle, with expand, info and
/// purchased states.
/// </summary>
public class ShopPurchasable : F_SpriteRefCounter, F_EventListener
{
	/// <summary>
	/// The values are explicit, so keep 0 and 1 stable wherever this type is stored as an int.
	/// </summary>
	public enum PurchasableType
	{
		Currency = 0,
		Bundle = 1
	}

	/// <summary>
	/// Event names other components post or listen for. The string values are the keys.
	/// </summary>
	public const string SETSELECTION = "PurchasableSetSelection";
	public const string EXPAND_ITEM_CHANGED = "expandedItemChanged";

	[SerializeField] private GameObject bestDealIcon;
	[SerializeField] private GameObject popularIcon;
	[SerializeField] private GameObject dealOfTheWeekIcon;

	[SerializeField] private F_Button expandButton;
	[SerializeField] private F_Button infoButton;

	[SerializeField] private GameObject infoRoot;
	[SerializeField] private GameObject expandedRoot;
	[SerializeField] private GameObject collapsedRoot;
	[SerializeField] private GameObject purchasedRoot;

	[SerializeField] private TextMeshPlus title;
	[SerializeField] private TextMeshPlus description;

	[SerializeField] private tk2dSprite icon;

	[SerializeField] private PurchaseButton purchaseButton;

	[SerializeField] private float ySpacing;
	[SerializeField] private float ySpacingCollapsed;

	private bool isExpanded;

	private string itemId;

	private PurchasableType type;

	private ShopPurchasableManager.Bundle bundle;

	/// <summary>
	/// The row's height in the shop's list, expanded or collapsed, and half of it.
	/// </summary>
	/// <summary>
	/// The shop section the row is placed in, and the catalogue item it sells, which
	/// InitializeClasses sets the row up as.
	/// </summary>
	public GameObject Section
	{
		set { transform.parent = value.transform; }
	}

	public ShopItem Item;

	public void InitializeClasses()
	{
		if (Item is ShopPurchasableManager.CurrencyItem)
		{
			InitAsCurrency((ShopPurchasableManager.CurrencyItem)Item);
		}
		else if (Item is ShopPurchasableManager.Bundle)
		{
			InitAsBundle((ShopPurchasableManager.Bundle)Item);
		}
	}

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

	private void RefreshNonconsumable()
	{
	}

	private void InitBase(string itemId, string titleText, string descText, string iconSprite, ShopPurchasableManager.ShopItem.State state)
	{
	}

	public void InitAsCurrency(ShopPurchasableManager.CurrencyItem item)
	{
	}

	public void InitAsBundle(ShopPurchasableManager.Bundle bundle)
	{
	}

	private void RefreshPrice()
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

	private void OnExpand(F_Button button)
	{
	}

	private void OnBundleInfo(F_Button button)
	{
	}

	private void OnPurchaseManagerReconnected(EventParamsInfo epi)
	{
	}

	private void OnBundleGranted(EventParamsInfo epi)
	{
	}

	private void OnRealMoneyPurchaseSucceeded(EventParamsInfo epi)
	{
	}
}
