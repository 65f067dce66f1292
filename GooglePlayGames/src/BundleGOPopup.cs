using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public partial class BundleGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
	// Bundle Image Asset Paths
	private const string TEAM_ICON_PATH          = "Art/TeamIcons105/";
	private const string GLIDER_ICON_PATH        = "Art/GliderIcons/";
	private const string BUNDLE_IMAGE_PATH       = "Art/BundleArt/";
	private const string NON_MYSTERY_BOX_STARTER_PACK_IMAGE = "starterPack";
	private const string MYSTERY_BOX_STARTER_PACK_IMAGE = "starterPackWithMB";
	private const string SUPER_MYSTERY_BOX_STARTER_PACK_IMAGE = "starterPackWithSMB";

    // Bundle Constants
	private const float BIRDS_BUNDLE_BUTTON_Y = -8.75f;
	private const float GENERIC_BUNDLE_BUTTON_Y = -2.75f;

	[SerializeField] private LocalizableTextMeshPlus bundleName;

	[SerializeField] private GameObject birdsRoot;
	[SerializeField] private GameObject teamRoot;

	[SerializeField] private GameObject ownedRoot;

	[SerializeField] private GameObject buyRoot;
	[SerializeField] private PurchaseButton purchaseButton;
	[SerializeField] private Transform purchaseButtonRoot;
	
	[SerializeField] private tk2dSlicedSprite window;
	
	[SerializeField] private GameObject categoryTemplate;
	[SerializeField] private float categorySpacing;
	[SerializeField] private float minCategoryHeight;
	[SerializeField] private float minWindowHeight;
	[SerializeField] private float buttonSpacing;

	[SerializeField] private tk2dSpriteFromTexture teamIcon;

	[SerializeField] private TextMeshPlus ridersText;
	[SerializeField] private TextMeshPlus glidersText;

	[SerializeField] private tk2dSprite teamBust;

	// We retain this object in a member variable because it has things like crystal costs, etc.
	private ShopPurchasableManager.Bundle bundle;

	[SerializeField] private List<tk2dSpriteFromTexture> gliderIcons;
	[SerializeField] private List<TextMeshPlus>	bundleContentsList;

	[SerializeField] private tk2dSpriteFromTexture genericBundleImage;
	[SerializeField] private GameObject genericBundleRoot;
	[SerializeField] private LocalizableTextMeshPlus genericBundleName;

	private bool isUpsell;
	[SerializeField] private GameObject starterPackUpsellRoot;

    /// <summary>
    /// parameters[0] must be the bundle id string. parameters[1] is read as the upsell flag only
    /// when exactly two parameters are given; BundlePopup always passes two.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        InitAsGeneralBundle((string)parameters[0]);
        SetupButtons();

		// We accept an optional bool as parameter 1, indicating whether or not this bundle is being shown as an upsell or something else. Defaults to false.
		if (parameters.Length == 2)
		{
			this.isUpsell = (bool)parameters[1];
		}
		else
		{
			this.isUpsell = false;
		}

		// An upsell wires the starter-pack button to the inherited PurchaseButtonOnClick and shows
		// it.
		if (this.isUpsell == true)
		{
			this.starterPackUpsellRoot.GetComponent<F_Button>().OnClick += this.PurchaseButtonOnClick;
			this.starterPackUpsellRoot.SetActive(true);
		}
    }

    /// <summary>
    /// A purchase the wallet can't cover sends the player to the shop, and the popup gives the
    /// purchase up.
    /// </summary>
    public void PurchaseFailedHandler(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
        PopupHandler.PurchaseFailed(button, reason);
        LoseInterestInPurchase();
    }

    private void InitAsGeneralBundle(string bundleId)
    {
        // Uses the first bundle info whose id matches. With no match, nothing is set and bundle
        // stays null, which OnPurchase then dereferences, so the id must exist.
        for (int i = 0; i < CarouselItemsInfo.Instance.bundleInfos.Length; ++i)
        {
            if (CarouselItemsInfo.Instance.bundleInfos[i].id != bundleId)
            {
				continue;
            }

            // The image path is BUNDLE_IMAGE_PATH plus cloudData.image exactly as stored, with no
            // extension added. The team and glider paths below do append ".png".
            BundleInfo cloudData = CarouselItemsInfo.Instance.bundleInfos[i];

			// Setup the image
			this.genericBundleImage.UpdateExternalTexture(BUNDLE_IMAGE_PATH +cloudData.image);
			this.genericBundleRoot.SetActive(true);

			// Set the bundle name
			this.genericBundleName.SetTerm(cloudData.id);
			this.genericBundleName.SetFormatArgs(cloudData.quantity);

			// Sprite choice: showOnFirst with a mystery box gives the super image, a mystery box
			// alone gives the mystery image, and no mystery box gives the plain starter-pack
			// image.
			if (cloudData.showOnFirst == true)
			{
				if (cloudData.isMysteryBox == true)
				{
					this.teamBust.spriteId = SUPER_MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
				else
				{
					this.teamBust.spriteId = NON_MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
			}
			else
			{
				if (cloudData.isMysteryBox == true)
				{
					this.teamBust.spriteId = MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
				else
				{
					this.teamBust.spriteId = NON_MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
			}

			// display shared BundlePopup stuff
			this.bundleName.SetTerm(cloudData.id);
			this.bundleName.SetFormatArgs(cloudData.quantity);
            this.buyRoot.SetActive(true);
            this.purchaseButton.userData = bundleId;
			// Generic bundles place the button at GENERIC_BUNDLE_BUTTON_Y. Birds and team bundles
			// use BIRDS_BUNDLE_BUTTON_Y.
			this.purchaseButtonRoot.localPosition = new Vector3(0, GENERIC_BUNDLE_BUTTON_Y, 0);

			this.bundle = new ShopPurchasableManager.Bundle(bundleId);

            break;
        }
    }

    /// <summary>
    /// birdIds, birdAbilities, gliderIcons and bundleContentsList are indexed in parallel. The two
    /// serialized lists need at least as many entries as birdIds.
    /// </summary>
    private void InitAsBirdsBundle(string bundleId)
    {
        for (int i = 0; i < CarouselItemsInfo.Instance.bundleInfos.Length; ++i)
        {
			if (CarouselItemsInfo.Instance.bundleInfos[i].id != bundleId)
			{
                continue;
            }

            BundleInfo cloudData = CarouselItemsInfo.Instance.bundleInfos[i];
            this.birdsRoot.SetActive(true);

			// Set the bundle name
			this.bundleName.SetTerm(cloudData.id);
			this.bundleName.SetFormatArgs(cloudData.quantity);

			// Create the birds infos that we are incorporating through this bundle
			for (int j = 0; j < cloudData.birdIds.Length; ++j)
			{
                CharacterInfo birdInfoClientData = CarouselItemsInfo.Instance.GetByName(cloudData.birdIds[j]) as CharacterInfo;
				CharacterInfo.CharacterAbilityInfo abilityInfo;

				this.gliderIcons[j].transform.parent.gameObject.SetActive(true);
				this.bundleContentsList[j].transform.parent.gameObject.SetActive(true);

				// Setting the icon image and setting it up to become visible
				this.gliderIcons[j].UpdateExternalTexture(GLIDER_ICON_PATH +cloudData.birdIds[j] +".png");
				this.gliderIcons[j].transform.parent.gameObject.SetActive(true);

				// Setting the term as visible
				this.bundleContentsList[j].SetTerm(cloudData.birdIds[j] +"_name");

				// Setting the ability based on what we have preloaded in our client object
				abilityInfo = birdInfoClientData.AbilityInfos[cloudData.birdAbilities[j]];
				// The localized text must contain a {0} placeholder, which receives the ability
				// level.
				this.bundleContentsList[j].text = string.Format(bundleContentsList[j].text, abilityInfo.Level);
			}

			// Unlike the generic layout, a bundle without a mystery box leaves the bust sprite as
			// it was.
			if ((cloudData.showOnFirst == true) && (cloudData.isMysteryBox == true))
			{
				this.teamBust.spriteId = SUPER_MYSTERY_BOX_STARTER_PACK_IMAGE;
			}
			else
			{
				if (cloudData.isMysteryBox == true)
				{
					this.teamBust.spriteId = MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
			}

			// Elements shared between this btm popup and the teams btm popup
			this.ridersText.gameObject.SetActive(false);
			this.glidersText.gameObject.SetActive(false);
			this.buyRoot.SetActive(true);
			this.purchaseButton.userData = bundleId;
			this.purchaseButtonRoot.localPosition = new Vector3(0, BIRDS_BUNDLE_BUTTON_Y, 0);

			this.bundle = new ShopPurchasableManager.Bundle(bundleId);

            // Grows the window from its current height, so running this twice adds 600.
            this.window.dimensions = new Vector2(this.window.dimensions.x, this.window.dimensions.y + 300f);

            break;
        }
    }

    private void InitAsTeamBundle(string bundleId)
    {
        for (int i = 0; i < CarouselItemsInfo.Instance.bundleInfos.Length; ++i)
        {
            if (CarouselItemsInfo.Instance.bundleInfos[i].id != bundleId)
            {
                continue;
            }

            BundleInfo cloudData = CarouselItemsInfo.Instance.bundleInfos[i];
            CharacterInfo teamClientData = CarouselItemsInfo.Instance.GetByName(cloudData.teamId) as CharacterInfo;

            this.teamRoot.SetActive(true);
			if ((cloudData.showOnFirst == true) && (cloudData.isMysteryBox == true))
			{
				this.teamBust.spriteId = SUPER_MYSTERY_BOX_STARTER_PACK_IMAGE;
			}
			else
			{
				if (cloudData.isMysteryBox == true)
				{
					this.teamBust.spriteId = MYSTERY_BOX_STARTER_PACK_IMAGE;
				}
			}

			// Set the bundle name
			this.bundleName.SetTerm(cloudData.id);
			// The name's format argument is the team character name keyed by teamId.
			this.bundleName.SetFormatArgs(teamClientData.teamCharacterNames[cloudData.teamId]);

			// Prepping Team Stuff
			this.PopulateTeamIcon();
            teamIcon.gameObject.SetActive(true);
            this.PopulateRidersText();
            this.PopulateGlidersText();

			// Prep the gliders
			this.PopulateGliderIcons();

			// Elements shared between this btm popup and the birds btm popup
			this.buyRoot.SetActive(true);
			this.purchaseButton.userData = bundleId;
			this.purchaseButtonRoot.localPosition = new Vector3(0, BIRDS_BUNDLE_BUTTON_Y, 0);
			this.bundle = new ShopPurchasableManager.Bundle(bundleId);

			// Grows the window from its current height, so a repeat call adds another 200.
			this.window.dimensions = new Vector2(this.window.dimensions.x, this.window.dimensions.y + 200f);

            break;
        }
    }

	protected void OnPurchaseFailed(EventParamsInfo epi)
    {
        this.StartCoroutine(OnPaymentPurchaseFailed());
    }

    /// <summary>
    /// Clearing ClickHandler sends clicks through Purchase() to PurchaseHandler.
    /// </summary>
    protected void SetupButtons(PurchaseButton button)
    {
        button.ClickHandler = null;
    }

    /// <summary>
    /// OnPurchase becomes the PurchaseHandler, so the purchase button never spends the bundle price
    /// on its own.
    /// </summary>
    protected void SetupButtons()
    {
        base.SetupButtons();

        noButton.OnClick += NoButtonOnClick;
        yesButton.OnClick += YesButtonOnClick;
        purchaseButton.PurchaseHandler = OnPurchase;
        purchaseButton.PurchaseFailedHandler = PurchaseFailedHandler;
        purchaseButton.SetCost(new Cost(bundle));
    }

    /// <summary>
    /// The three payment listeners are removed before the base teardown.
    /// </summary>
    protected override void OnDestroy()
    {
        EventManager.Instance.RemoveListener(PaymentManager.PURCHASE_FAILURE, OnPurchaseFailed);
        EventManager.Instance.RemoveListener(PaymentManager.PURCHASE_CANCELLED, OnPurchaseFailed);
        EventManager.Instance.RemoveListener(SkynestPayment.IAP_PURCHASE_SUCCEEDED, OnIAPPurchaseSucceeded);

        base.OnDestroy();
    }

    private void OnPurchaseManagerReconnected(EventParamsInfo epi)
    {
        this.LoseInterestInPurchase();
    }

    /// <summary>
    /// Waits a frame for the store's answer to settle, then gives the purchase up.
    /// </summary>
    private IEnumerator OnPaymentPurchaseFailed()
    {
        yield return null;
        LoseInterestInPurchase();
    }

    /// <summary>
    /// Gives up on the purchase: the popup closes without buying.
    /// </summary>
    private void LoseInterestInPurchase()
    {
        CloseYesNoPopUpWindow();
    }

    private void NoButtonOnClick(F_Button button)
    {
        LoseInterestInPurchase();
    }

    private void YesButtonOnClick(F_Button button)
    {
        purchaseButton.Purchase();
    }

    /// <summary>
    /// A bundle sold through the store: its price names a store product.
    /// </summary>
    private bool IsIAPBundle()
    {
        return !string.IsNullOrEmpty(bundle.Price.iapId);
    }

    private void OnPurchase(PurchaseButton button)
	{
        // our purchase button code will be hijacked for the IAP purchases
		if(IsIAPBundle() == false)
		{
        	// Currency bundles are charged and granted right away, then announced and confirmed in
        	// the same call.
        	WalletManager.Instance.PurchaseItem(bundle.Purchase);
        	WalletManager.Instance.PurchaseItemWithId(bundle.Id);
			// The message is the id and price joined by " - ". For example, id "b1" with price 5
			// gives "b1 - 5".
			EventManager.Instance.PostEvent(PurchaseButton.PURCHASE_SUCCESS, EventAction.PurchaseSuccessful, null, bundle.Id + " - " +bundle.Price);
        	PopupHandler.Bought(new Cost(bundle));
		}
		else
		{
            // IAP bundles only start the store purchase here. The purchase type is saved first,
            // and the grant happens in OnIAPPurchaseSucceeded.
            ShopPurchasableManager.IAPShopItem iapShopItem = ShopPurchasableManager.Instance.GetIAPShopItemById(bundle.Id);

            SettingsManager.Instance.savedProps.IAPPurchaseType = ShopPurchasableManager.Instance.GetIAPType(bundle.Id).ToDashTypePurchaseItem(bundle.Id);

            // When we detect Starter Packs, hijack the analytics that flow through and send an additional event to SKUMANAGER
     		if(bundle.isUpsell == true)
 			{
     			AnalyticsSKUManager.Instance.RecordStarterPackSuccess(iapShopItem.Purchase.purchaseItems, PopupHandler.IAPProductIdToPlacement(bundle.Id));
			}

            //Cross promotion
            CrossPromotionManager.IsPurchasing = true;

            // The store's answer is heard from now on; OnDestroy stops hearing it.
            EventManager.Instance.AddListener(PaymentManager.PURCHASE_FAILURE, OnPurchaseFailed);
            EventManager.Instance.AddListener(PaymentManager.PURCHASE_CANCELLED, OnPurchaseFailed);
            EventManager.Instance.AddListener(SkynestPayment.IAP_PURCHASE_SUCCEEDED, OnIAPPurchaseSucceeded);

            // The popup closes as soon as the store purchase starts, without waiting for the
            // result.
            SkynestPayment.Instance.AttemptToPurchase(iapShopItem.productId);
            F_PanelManager.Instance.ClosePopup();
        }
	}

    private void OnIAPPurchaseSucceeded(EventParamsInfo epi)
    {
        // Only the store's success for this bundle's own product, the event's value, grants it.
        if (epi.value as string != bundle.Price.iapId)
        {
            return;
        }

        // Telling the manager that we made the purchase of the entire bundle
        if (this.bundle.isLevel == true)
        {
            // Level bundles unlock the level instead of granting items.
            WorldUnlockManager.Instance.UnlockLevel(this.bundle.Id);
        }
        else
        {
            WalletManager.Instance.PurchaseItemWithId(bundle.Id);
        }

		EventManager.Instance.PostEvent(PurchaseButton.PURCHASE_SUCCESS, EventAction.PurchaseSuccessful, null, bundle.Id + " - " + bundle.Price);
		PopupHandler.Bought(new Cost(bundle));

		F_PanelManager.Instance.ClosePopup();
    }

    private void PopulateTeamIcon()
    {
		// The path is TEAM_ICON_PATH plus TeamIcon plus ".png".
		teamIcon.UpdateExternalTexture(TEAM_ICON_PATH +bundle.TeamIcon +".png");
    }

    /// <summary>
    /// Copies the text of row 0 before hiding that row. PopulateGlidersText does the same with row
    /// 1.
    /// </summary>
    private void PopulateRidersText()
    {       
		ridersText.text = bundleContentsList[0].text;

		bundleContentsList[0].transform.parent.gameObject.SetActive(false);
    }

    private void PopulateGlidersText()
    {
		glidersText.text = bundleContentsList[1].text;

        bundleContentsList[1].transform.parent.gameObject.SetActive(false);
    }
   
    private void PopulateGliderIcons()
    {
        // Hide unused icon
		gliderIcons[1].transform.parent.gameObject.SetActive(false);
		bundleContentsList[1].transform.parent.gameObject.SetActive(false);

		// Only slot 0 is used. It shows the glider sprite of the first entry returned for
		// TeamIconBundle.
		gliderIcons[0].UpdateExternalTexture(GLIDER_ICON_PATH +(CarouselItemsInfo.Instance.GetByName(bundle.TeamIconBundle) as CharacterInfo).gliderSpriteId +".png", true);

       	// Hide the other one as we are already using this variable to only show the equiped one
		gliderIcons[1].transform.parent.gameObject.SetActive(false);
		bundleContentsList[1].transform.parent.gameObject.SetActive(false);
    }
}
