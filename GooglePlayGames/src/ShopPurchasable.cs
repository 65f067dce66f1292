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
		base.Start();
		expandButton.OnClick += OnExpand;
		infoButton.OnClick += OnBundleInfo;
		F_EventManager.AddListener(ShopPurchasableManager.BUNDLE_GRANTED, OnBundleGranted);
		F_EventManager.AddListener(PaymentManager.PURCHASE_SUCCESS, OnRealMoneyPurchaseSucceeded);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		expandButton.OnClick -= OnExpand;
		infoButton.OnClick -= OnBundleInfo;
		this.RemoveAllEventListeners();
		ReleaseSprites();
	}

	/// <summary>
	/// A bundle bought once for good (one that grants riders or gliders) shows as purchased and
	/// cannot be bought again.
	/// </summary>
	private void RefreshNonconsumable()
	{
		bool purchased = DashApplication.saveData.purchasedNonconsumables != null && DashApplication.saveData.purchasedNonconsumables.Contains(itemId);
		purchasedRoot.SetActive(purchased);
		purchaseButton.hidden = purchased;
	}

	/// <summary>
	/// What every row shows: its texts, icon and deal badge, collapsed.
	/// </summary>
	private void InitBase(string itemId, string titleText, string descText, string iconSprite, ShopPurchasableManager.ShopItem.State state)
	{
		this.itemId = itemId;
		title.SetLocalizedText(titleText);
		description.SetLocalizedText(descText);
		icon.SetSprite(iconSprite);

		bestDealIcon.SetActive(state == ShopPurchasableManager.ShopItem.State.BestDeal);
		popularIcon.SetActive(state == ShopPurchasableManager.ShopItem.State.Popular);
		dealOfTheWeekIcon.SetActive(state == ShopPurchasableManager.ShopItem.State.DealOfTheWeek);
		gameObject.SetActive(state != ShopPurchasableManager.ShopItem.State.Hidden);

		Collapse();
	}

	/// <summary>
	/// A currency pack, bought in the store: the button asks the store for its product, and the
	/// shop grants the pack once the store reports it paid.
	/// </summary>
	public void InitAsCurrency(ShopPurchasableManager.CurrencyItem item)
	{
		type = PurchasableType.Currency;
		InitBase(item.productId, item.ui, item.ui + "_desc", item.ui, item.state);
		infoButton.gameObject.SetActive(false);

		purchaseButton.productId = item.productId;
		purchaseButton.OnSuccess = ShopPurchasableManager.Instance.OnCurrencyPurchased;
		RefreshPrice();
	}

	/// <summary>
	/// A bundle, at its catalogue price in coins, crystals or the store; the shop grants what it
	/// holds once paid.
	/// </summary>
	public void InitAsBundle(ShopPurchasableManager.Bundle bundle)
	{
		type = PurchasableType.Bundle;
		this.bundle = bundle;
		InitBase(bundle.bundleId, bundle.bundleId, bundle.bundleId + "_desc", bundle.ui, bundle.state);
		infoButton.gameObject.SetActive(true);

		purchaseButton.productId = bundle.bundleId;
		purchaseButton.bundle = bundle;
		purchaseButton.OnSuccess = ShopPurchasableManager.Instance.OnBundlePurchased;
		RefreshPrice();
		RefreshNonconsumable();
	}

	private void RefreshPrice()
	{
		if (type == PurchasableType.Currency)
		{
			purchaseButton.SetCost(PriceCatalogue.GetCurrencyEntry(itemId).cost);
		}
		else
		{
			purchaseButton.SetCost(new Cost(bundle));
		}
	}

	/// <summary>
	/// The expand button is offered while the row is collapsed.
	/// </summary>
	private void ToggleExpandButton()
	{
		expandButton.gameObject.SetActive(!isExpanded);
	}

	public void Expand()
	{
		isExpanded = true;
		expandedRoot.SetActive(true);
		collapsedRoot.SetActive(false);
		ToggleExpandButton();
	}

	public void Collapse()
	{
		isExpanded = false;
		expandedRoot.SetActive(false);
		collapsedRoot.SetActive(true);
		infoRoot.SetActive(false);
		ToggleExpandButton();
	}

	/// <summary>
	/// The row's height changes, so the shop lays out the row's section again.
	/// </summary>
	private void OnExpand(F_Button button)
	{
		if (isExpanded)
		{
			Collapse();
		}
		else
		{
			Expand();
		}
		EventManager.Instance.PostEvent(EXPAND_ITEM_CHANGED, EventAction.FireAndForget, transform.parent == null ? null : transform.parent.gameObject);
	}

	private void OnBundleInfo(F_Button button)
	{
		infoRoot.SetActive(!infoRoot.activeSelf);
	}

	private void OnPurchaseManagerReconnected(EventParamsInfo epi)
	{
		RefreshPrice();
	}

	/// <summary>
	/// A bundle of this row that grants riders or gliders is recorded as bought for good, and
	/// saved.
	/// </summary>
	private void OnBundleGranted(EventParamsInfo epi)
	{
		if (type != PurchasableType.Bundle || epi.value as string != itemId)
		{
			return;
		}
		if (bundle.rewards.grantedRiders.Count > 0 || bundle.rewards.grantedGliders.Count > 0)
		{
			if (DashApplication.saveData.purchasedNonconsumables == null)
			{
				DashApplication.saveData.purchasedNonconsumables = new System.Collections.Generic.List<string>();
			}
			DashApplication.saveData.purchasedNonconsumables.Add(itemId);
			PersistentDataManager.Save();
		}
		RefreshNonconsumable();
	}

	/// <summary>
	/// The store reports a product paid (the row's button grants its own); the row shows its
	/// price, and a bundle whether it is owned, again.
	/// </summary>
	private void OnRealMoneyPurchaseSucceeded(EventParamsInfo epi)
	{
		RefreshPrice();
		if (type == PurchasableType.Bundle)
		{
			RefreshNonconsumable();
		}
	}
}
