/*
 * Builds, lays out and scrolls the in-game shop popup. PopulateItems clones one ShopPurchasable
 * per shop item into its section list. It then waits for GameConfigurationManager, adds the
 * redeem-code rows, lays out every group and calls HandleInitialTabAndScroll. That method measures
 * the chosen tab and queues its content length, start offset and scroll area as events. The start
 * tab and section are static, so the Next… methods can set them before a shop instance opens;
 * HandleInitialTabAndScroll consumes them and resets them to the currency tab. Row expansion
 * events re-run DoLayout for the affected group only.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class ShopMenuScreen : PopUpGOAbstract, F_EventListener
{
    /// <summary>
    /// ExitPanel passes this same name as a literal to RemoveComponentsForDestory.
    /// </summary>
    public const string DISPLAY_SHOP_CURRENCY_SECTION = "DisplayShopCurrencySection";

    public const string ENTERED_SHOP = "enteredShopPopup";
    public const string EXIT_SHOP = "exitShopPopup";
    public const string SHOP_SCREEN_ACTIVATE = "SHOP_SCREEN_ACTIVATE";
    public const string GRANT_FREE_MAGNET_UPGRADE = "GRANT_FREE_MAGNET_UPGRADE";   
    
    /// <summary>
    /// General opens the currency tab at offset 0; Coins and Crystals scroll to their own block.
    /// </summary>
    public enum CurrencySection { General, Coins, Crystals}
    public enum BoostsSection { MysteryBox, PickUps, Boosts }
    
    public bool hasExited = false;
    /// <summary>
    /// Static across instances: it is set true in OnEnable and HandleInitialTabAndScroll, and false
    /// in OnDestroy and ExitPanel.
    /// </summary>
    public static bool IsOpen = false;
    

    /// <summary>
    /// Tab ids double as the reference values given to the title.
    /// </summary>
    public const string CURRENCY_TAB = "Currency";
    public const string UPGRADES_TAB = "Boosts";
    public const string BUNDLES_TAB = "Abilities";
    /// <summary>
    /// Keys matched against dictionaryShopItems in PopulateItems; an item whose key matches no case
    /// gets no section and joins no list.
    /// </summary>
    public const string SECTION_COINS = "coins";
    public const string SECTION_CRYSTALS = "crystals";
    public const string SECTION_MEDALLIONS = "medallions";
    public const string SECTION_BUNDLES = "bundles";
    public const string SECTION_CHARACTERBUNDLES = "characterbundles";
    public const string SECTION_SUPERBUNDLES = "superbundles";
    public const string SECTION_MYSTERYBOX= "mysterybox";
    public const string SECTION_PICKUPS = "pickups ";
    public const string SECTION_BOOSTS = "boosts";

    [SerializeField]
    private LocalizableTextMeshPlus title;
    /// <summary>
    /// Overwritten per tab by HandleInitialTabAndScroll before it is queued, so the serialized
    /// value only applies until then.
    /// </summary>
    [SerializeField]
    private float contentLength;
    /// <summary>
    /// Set per tab in HandleInitialTabAndScroll and per purchase in OnPurchaseSucceeded; negative
    /// values scroll down into the content.
    /// </summary>
    [SerializeField]
    private float initialSectionScrollOffset;

    [SerializeField]
    private tk2dUIScrollableArea boostArea;
    [SerializeField]
    private tk2dUIScrollableArea currencyArea;
    [SerializeField]
    private tk2dUIScrollableArea abilitiesArea;

	private bool enabled_tutorial_hand;

    /// <summary>
    /// Added once to each tab's content length, on top of the summed row heights.
    /// </summary>
    [SerializeField]
    private float sectionSpacing;

    [SerializeField]
    private GameObject coinSection;
    [SerializeField]
    private GameObject coinScrollPad;
    [SerializeField]
    private GameObject coinPurchasables;

    [SerializeField]
    private GameObject lifeCrystalSection;
    [SerializeField]
    private GameObject lifeCrystalScrollPad;
    [SerializeField]
    private GameObject lifeCrystalPurchasables;


    [SerializeField]
    private GameObject medallionSection;
    [SerializeField]
    private GameObject medallionPurchasables;

    [SerializeField]
    private GameObject mysteryBoxSection;
    [SerializeField]
    private GameObject mysteryBoxPurchasables;
    [SerializeField]
    private GameObject mysterBoxPad;

    [SerializeField]
    private GameObject boostSection;
    [SerializeField]
    private GameObject boostPurchasables;
    [SerializeField]
    private GameObject boostPad;              


    [SerializeField]
    private GameObject powerupSection;
    [SerializeField]
    private GameObject powerupPurchasables;
    [SerializeField]
    private GameObject powerupPad;

    [SerializeField]
    private GameObject powerupBoostSection;
    [SerializeField]
    private GameObject powerupBoostPurchasables;
    [SerializeField]
    private GameObject powerupBoostPad;

    [SerializeField]
    private GameObject charBundleSection;
    [SerializeField]
    private GameObject charBundlePurchasables;

    [SerializeField]
    private GameObject packSection;
    [SerializeField]
    private GameObject packPurchasables;
    [SerializeField]
    private GameObject superPackSection;
    [SerializeField]
    private GameObject superPackPurchasables;

    [SerializeField]
    private GameObject redeemSection;
    [SerializeField]
    private GameObject redeemPurchasable;
    
    

    private bool showingMysteryBox = false;

    /// <summary>
    /// Enabled through SetRendererStatuses(true) when HandleInitialTabAndScroll runs.
    /// </summary>
    [SerializeField]
    private MeshRenderer[] hideMeshesUntilLoad;

    /// <summary>
    /// The lists are recreated in PopulateItems and filled in the enumeration order of
    /// dictionaryShopItems, which also sets the order of the rows.
    /// </summary>
    private List<ShopPurchasable> mysteryBoxItems;
    private List<ShopPurchasable> boostCurrencyItems;
    private List<ShopPurchasable> powerupBoostCurrencyItems;
    private List<ShopPurchasable> coinItems;
    private List<ShopPurchasable> lifeCrystalItems;
    private List<ShopPurchasable> charBundleItems;
    private List<ShopPurchasable> superPackItems;
    private List<ShopPurchasable> packItems;
    private List<PowerupPurchasable> powerupItems;
    private List<ShopPurchasable> medallionItems;
    private List<ShopPurchasable> boostBundleItems;
    /// <summary>
    /// When several redeem items are loaded, this keeps the last one.
    /// </summary>
    private RedeemCodePurchasable redeemItem;

    /// <summary>
    /// These static choices outlive the instance; the Next… methods set them before the shop opens,
    /// and HandleInitialTabAndScroll resets them to currency, General and MysteryBox.
    /// </summary>
    private static string initialTab = CURRENCY_TAB;
    private static CurrencySection initialCurrencySection = CurrencySection.General;
    private static BoostsSection initialBoostSection = BoostsSection.MysteryBox;
    private static Dictionary<string, int> sectionItemCounts = new Dictionary<string, int>();
    void OnEnable()
    {
        IsOpen = true;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Cleared here as well as in ExitPanel, so the flag drops however the popup goes away.
        IsOpen = false;
        EventManager.Instance.RemoveHandler(this);
    }

    /// <summary>
    /// Population runs as a coroutine so the layout passes can wait between steps. The parameters
    /// are not read. A row that opens or closes lays the shop out again; the promos see the shop.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        EventManager.Instance.AddListener(ShopPurchasable.EXPAND_ITEM_CHANGED, OnExpandItemChange);
        EventManager.Instance.PostEvent(SHOP_SCREEN_ACTIVATE);
        EventManager.Send(EventId.ShopEntered);
        PromoSystem.Instance.EvaluateForPlacement("shop");
        StartCoroutine(PopulateItems());
    }    

    void OnApplicationPause(bool paused)
    {
        // Refreshes only on resume, not when the app is paused.
        if (!paused)
        {
            RefreshHardwareCurrency();
        }           
    }  


    /// <summary>
    /// Store purchases may have finished while the game was away, so the prices are redrawn
    /// against the wallet.
    /// </summary>
    void RefreshHardwareCurrency()
    {
        EventManager.Instance.PostEvent(PurchasableItemsManager.CURRENCY_CHANGE);
    }

    void SetRendererStatuses(bool status)
    {
        // Toggles every mesh listed in hideMeshesUntilLoad together.
        foreach (MeshRenderer obj in hideMeshesUntilLoad)
        {
            obj.enabled = status;
        }
    }

    /// <summary>
    /// Runs once the game configuration has loaded, and again when a purchase in the open shop
    /// lacks a currency. It lays out the chosen tab, computes its content length and starting
    /// offset, queues them, and resets the static start choices.
    /// </summary>
    internal void HandleInitialTabAndScroll()
    {
        IsOpen = true;
        // The title takes the currency tab's reference value here for every tab.
        title.SetReferenceValue(ShopMenuScreen.CURRENCY_TAB);
        SetRendererStatuses(true);
        float totalContentHeight = 0;
        tk2dUIScrollableArea desiredArea = null;
        switch(initialTab)
        {
            case(CURRENCY_TAB):
            {
                // A null expanded item makes DoLayout lay out all three groups.
                DoLayout(null);  
                desiredArea = currencyArea;
                foreach(ShopPurchasable purchasable in coinItems)
                {
                    totalContentHeight += purchasable.Height;
                }
                foreach (ShopPurchasable purchasable in lifeCrystalItems)
                {
                    totalContentHeight += purchasable.Height;
                } 
                                              
                // With coins of heights 3 and 3 and crystals of heights 4 and 4, the total is 14,
                // and contentLength is 14 plus sectionSpacing.
                this.contentLength = totalContentHeight + sectionSpacing;
                this.initialSectionScrollOffset = 0;
                if (initialCurrencySection != CurrencySection.General)
                {
                    float height = 0;
                    foreach (ShopPurchasable purchasable in coinItems)
                    {
                        height += purchasable.Height;
                    }
                    if (initialCurrencySection == CurrencySection.Coins)
                    {
                        // With the numbers above, the coin heights sum to 6, so the offset is -14
                        // + 6 = -8.
                        this.initialSectionScrollOffset = -totalContentHeight + height;                        
                    }
                    if ((initialCurrencySection == CurrencySection.Crystals))
                    {
                        // Each crystal row adds 1.5 on top of the coin block; with the numbers
                        // above, the offset is -14 + (6 + 2 × 1.5) = -5.
                        this.initialSectionScrollOffset = -totalContentHeight + (height + (lifeCrystalItems.Count * 1.5f));                         
                    }
                }                  
            }
            break;
            case (UPGRADES_TAB):
                {
                    // Passing boostSection re-lays only the boost group; the bundle pass just
                    // updates the medallion renderer.
                    DoLayout(boostSection);                   
                    desiredArea = boostArea;
                    foreach (ShopPurchasable purchasable in boostCurrencyItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }

                    foreach (PowerupPurchasable purchasable in powerupItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }

                    // Unlike the currency tab, sectionSpacing is part of the total here, so the
                    // offsets below are measured against it as well.
                    totalContentHeight += sectionSpacing;
                    this.contentLength = totalContentHeight;
                    this.initialSectionScrollOffset = 0;
                    // With boosts summing to 6, pick-ups summing to 6 and a spacing of 1, the
                    // total is 13: Boosts gives -13 + 6 = -7, PickUps gives -13 + 12 = -1, and
                    // MysteryBox keeps 0.
                    if (initialBoostSection == BoostsSection.Boosts)
                    {
                        float height = 0;
                        foreach (ShopPurchasable purchasable in boostCurrencyItems)
                        {
                            height += purchasable.Height;
                        }
                        this.initialSectionScrollOffset = -totalContentHeight + height;
                    }
                    if (initialBoostSection == BoostsSection.PickUps)
                    {
                        float height = 0;
                        foreach (ShopPurchasable purchasable in boostCurrencyItems)
                        {
                            height += purchasable.Height;
                        }

                        foreach (PowerupPurchasable purchasable in powerupItems)
                        {
                            height += purchasable.Height;
                        }
                        this.initialSectionScrollOffset = -totalContentHeight + height;
                    }
                }
                break; 
            case (BUNDLES_TAB):
                {
                    DoLayout(null);
                    desiredArea = abilitiesArea;
                    foreach (ShopPurchasable purchasable in superPackItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }
                    foreach (ShopPurchasable purchasable in packItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }
                    foreach (ShopPurchasable purchasable in medallionItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }
                    foreach (ShopPurchasable purchasable in charBundleItems)
                    {
                        totalContentHeight += purchasable.Height;
                    }
                    totalContentHeight += sectionSpacing;
                    this.contentLength = totalContentHeight;
                    // The abilities tab always starts at this fixed offset, whatever section was
                    // requested.
                    this.initialSectionScrollOffset = -465f;
            }
            break;
        }
        // The events are queued rather than posted; desiredArea stays null when initialTab matches
        // none of the three tabs.
        EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ScrollableAreaContentLengthChanged, this.contentLength));
        EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ScrollableAreaScrollOffsetChanged, this.initialSectionScrollOffset));
        EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ScrollableAreaRequested, desiredArea));
        // The start choices are consumed here, so the next shop opens on the currency tab unless a
        // Next… method is called again.
        initialTab = CURRENCY_TAB;
        initialCurrencySection = CurrencySection.General;
        initialBoostSection = BoostsSection.MysteryBox;
    }
    void UpdateTitle()
    {
        // Any other value of initialTab leaves the title unchanged.
        switch (initialTab)
        {
            case (CURRENCY_TAB):    
                title.SetReferenceValue(CURRENCY_TAB);
                break;
            case (UPGRADES_TAB):
                title.SetReferenceValue(UPGRADES_TAB);
                break;
            case (BUNDLES_TAB):
                title.SetReferenceValue(BUNDLES_TAB);
                break;
        }
    }
    public static void NextShopMenuInstanceStartsAtCurrencySection(PurchaseButton.CurrencyType currencyType)
    {
        initialTab = ShopMenuScreen.CURRENCY_TAB;        
        // Currency types other than coins and crystals keep the previous initialCurrencySection.
        switch (currencyType)
        {
            case (PurchaseButton.CurrencyType.COINS):
                initialCurrencySection = CurrencySection.Coins;
                break;
            case (PurchaseButton.CurrencyType.LIFE_CRYSTALS):
                initialCurrencySection = CurrencySection.Crystals;
                break;
        }
    }

    public static void NextShopMenuInstanceStartsAtCurrencySection(CurrencySection section)
    {
        initialTab = ShopMenuScreen.CURRENCY_TAB;
        initialCurrencySection = section;
    }
    public static void NextShopMenuInstanceStartsAtBoostsSection(BoostsSection section)
    {
        initialTab = ShopMenuScreen.UPGRADES_TAB;
        initialBoostSection = section; 
    }
    public static void NextShopMenuInstanceStartsAtAbilitiesSection(BoostsSection section)
    {
        // Only the tab is stored; the section argument is not read.
        initialTab = ShopMenuScreen.BUNDLES_TAB;
    }

    /// <summary>
    /// Creates the row lists and clones the rows, then defers the redeem rows, the layout and the
    /// scroll setup to the GameConfigurationManager.OnLoad callback.
    /// </summary>
    IEnumerator PopulateItems()
    {
        boostCurrencyItems = new List<ShopPurchasable>();
        coinItems = new List<ShopPurchasable>();
        lifeCrystalItems = new List<ShopPurchasable>();
        powerupItems = new List<PowerupPurchasable>();
        medallionItems = new List<ShopPurchasable>();
        mysteryBoxItems = new List<ShopPurchasable>();
        charBundleItems = new List<ShopPurchasable>();
        superPackItems = new List<ShopPurchasable>();
        packItems = new List<ShopPurchasable>();
        redeemItem = null;
        GameObject purchasableTemplate;
        GameObject redeemTemplate;

 


        // The caller's start tab is saved because the steps below overwrite initialTab.
        string initialSection = initialTab;
        // Each template is instantiated once here, cloned for every item and destroyed after the
        // loop.
        purchasableTemplate = (GameObject)Instantiate(Resources.Load("Shop/ShopPurchasable"));
        redeemTemplate = (GameObject)Instantiate(Resources.Load("Shop/RedeemCode"));
        initialTab = CURRENCY_TAB;
        // initialTab is stepped through the three tabs, with a layout pass and a 0.1 s wait each,
        // and is then restored, so HandleInitialTabAndScroll still sees the caller's choice.
        DoLayout(boostSection);
        yield return new WaitForSeconds(.1f);
        initialTab = UPGRADES_TAB;
        DoLayout(boostSection);  
        yield return new WaitForSeconds(.1f);
        initialTab = BUNDLES_TAB;
        DoLayout(boostSection); 
        yield return new WaitForSeconds(.1f);
        initialTab = initialSection;
        GameObject purchasableItem;
        foreach ( KeyValuePair<string, ShopItem> item in GameConfigurationManager.dictionaryShopItems)
        {
            purchasableItem = (GameObject)Instantiate(purchasableTemplate);
            ShopPurchasable purchasable = purchasableItem.GetComponent<ShopPurchasable>();

            // The key picks the section object the new row is placed under.
            switch (item.Key)
            {
                case (SECTION_CRYSTALS):
                    purchasable.Section = lifeCrystalPurchasables;                   
                    break;
                case (SECTION_COINS):
                    purchasable.Section = coinPurchasables;
                    break;        
                case (SECTION_PICKUPS):
                    purchasable.Section = powerupPurchasables;
                    break;
                case (SECTION_BOOSTS):
                    purchasable.Section = boostPurchasables;
                    break;
                case (SECTION_MEDALLIONS):
                    purchasable.Section = medallionPurchasables;
                    break;
                case (SECTION_MYSTERYBOX):
                    purchasable.Section = mysteryBoxPurchasables;
                    break;
                case (SECTION_CHARACTERBUNDLES):
                    purchasable.Section = charBundlePurchasables;
                    break;
                case (SECTION_SUPERBUNDLES):
                    purchasable.Section = superPackPurchasables;
                    break;
                case (SECTION_BUNDLES):
                    purchasable.Section = packPurchasables;
                    break;
            }

           
            // Item is assigned before InitializeClasses, which runs on that item.
            purchasable.Item = item.Value;
            purchasable.InitializeClasses();
            Debug.Log("[kii] Initializing item: " + item.Key);
            switch (item.Key)
            {                
                case (SECTION_CRYSTALS):      
                    lifeCrystalItems.Add(purchasable);
                    break;
                case (SECTION_COINS):
                    coinItems.Add(purchasable);
                    break;    
                case (SECTION_PICKUPS):
                    // Pick-up rows are cast to PowerupPurchasable for LayoutBoosts and for the
                    // height sums.
                    powerupItems.Add(purchasable as PowerupPurchasable);
                    break;
                case (SECTION_BOOSTS):
                    boostCurrencyItems.Add(purchasable);
                    break;
                case (SECTION_MEDALLIONS):
                    medallionItems.Add(purchasable);
                    break;
                case (SECTION_MYSTERYBOX):
                    mysteryBoxItems.Add(purchasable);
                    break;
                case (SECTION_CHARACTERBUNDLES):
                    charBundleItems.Add(purchasable);
                    break;
                case (SECTION_SUPERBUNDLES):
                    superPackItems.Add(purchasable);                   
                    break;
                case (SECTION_BUNDLES):
                    packItems.Add(purchasable);                    
                    break;
            }           
        }

        // Redeem rows, the full layout and the initial scroll run only once the game configuration
        // has loaded.
        GameConfigurationManager.OnLoad(new Action(() =>
                {
                     GameObject redeemObject;

                     // One row per shop IAP item, each placed under redeemPurchasable.
                     for (int i = 0; i < GameConfigurationManager.shopIapItems.Length; ++i)
                     {
                         redeemObject = (GameObject)Instantiate(redeemTemplate);
                         RedeemCodePurchasable purchasable = redeemObject.GetComponent<RedeemCodePurchasable>();
                         purchasable.Section = redeemPurchasable;                      
                         purchasable.Item = GameConfigurationManager.shopIapItems[i];
                         purchasable.InitializeClasses();
                         Debug.Log("[kii] Initializing code:" + GameConfigurationManager.shopIapItems[i].simple_id);                      
                         redeemItem = purchasable;
                     }
                    // Each group is laid out in turn, and HandleInitialTabAndScroll then runs its
                    // own layout pass for the chosen tab.
                    LayoutCurrency(null);
                    LayoutBoosts(powerupBoostSection);
                    LayoutBundles(null);
                    HandleInitialTabAndScroll();
                }));

        DestroyObject(purchasableTemplate);
        DestroyObject(redeemTemplate);

        yield return new WaitForSeconds(.1f);
      
    }

    void LayoutCurrency(GameObject expandedItem)
    {
        // Runs on a full layout (null) or when the coin or crystal section changed; any other
        // section leaves the currency rows in place.
        if (expandedItem == null || expandedItem == coinSection || expandedItem == lifeCrystalSection)
        {
            float start = 2f;           
            float current = start;
            // The scroll pad keeps its y position; only x and z are zeroed.
            coinScrollPad.transform.localPosition = new Vector3(0f, coinScrollPad.transform.localPosition.y, 0f);           

            foreach (ShopPurchasable purchasable in coinItems)
            {
                Vector3 newPosition = new Vector3(0,
                    0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                // The cursor starts at 2, so the first coin row sits at z = 2 + Extent +
                // LINE_SPACING; the cursor then advances by half the row's bounds height plus
                // LINE_SPACING.
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.y / 2 + ShopConstants.LINE_SPACING;
            }

            // Crystal rows keep the cursor from the coins, so they stack below the last coin row.
            lifeCrystalScrollPad.transform.localPosition = new Vector3(0f, lifeCrystalScrollPad.transform.localPosition.y, 0f); 

            foreach (ShopPurchasable purchasable in lifeCrystalItems)
            {
                Vector3 newPosition = new Vector3(0,
                   0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.y / 2 + ShopConstants.LINE_SPACING;
            }
        }
            
        
    }

    void LayoutBoosts(GameObject expandedItem)
    {        
        if (expandedItem == null || expandedItem == boostSection || expandedItem == powerupSection)
        {
            // The boost pad is reset to the local origin.
            boostPad.transform.localPosition = new Vector3(0f, 0, 0f);
            float start = 2f;
            float current = start;
            foreach (ShopPurchasable purchasable in boostCurrencyItems)
            {
                // Unlike the currency rows, boost rows add no LINE_SPACING to their position, and
                // the cursor advances by half the bounds depth (z).
                Vector3 newPosition = new Vector3(0, 0, current + purchasable.Extent );
                purchasable.transform.localPosition = newPosition;
                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }

            powerupPad.transform.localPosition = new Vector3(0f, 0, 0f);
            // Power-up rows continue from the boost cursor, under the boosts.
            foreach (PowerupPurchasable purchasable in powerupItems)
            {
                Vector3 newPosition = new Vector3(0, 0, current + purchasable.Extent);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }
        }
    }

    void LayoutBundles(GameObject expandedItem)
    {
        // Each bundle block below restarts its cursor at 2 and runs only on a full layout or when
        // its own section changed.
        if (expandedItem == null || expandedItem == charBundleSection)
        {
            float start = 2f;            
            float current = start;
            charBundlePurchasables.transform.localPosition = new Vector3(0f, charBundlePurchasables.transform.localPosition.y, 0f);

            foreach (ShopPurchasable purchasable in charBundleItems)
            {
                Vector3 newPosition = new Vector3(0,
                   0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }
        }
        if (expandedItem == null || expandedItem == packSection)
        {
            float start = 2f;
            // Laying out the packs also marks the character-bundle section as selected.
            charBundleSection.GetComponent<AbstractSelectableBehaviour>().Selected = true;
            float current = start;
            packPurchasables.transform.localPosition = new Vector3(0f, packPurchasables.transform.localPosition.y, 0f);

            foreach (ShopPurchasable purchasable in packItems)
            {
                Vector3 newPosition = new Vector3(0,
                   0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }
        }

        if (expandedItem == null || expandedItem == superPackSection)
        {
            float start = 2f;
            // Laying out super packs marks both the character-bundle and pack sections as
            // selected.
            charBundleSection.GetComponent<AbstractSelectableBehaviour>().Selected = true;
            packSection.GetComponent<AbstractSelectableBehaviour>().Selected = true;
            float current = start;            
            superPackPurchasables.transform.localPosition = new Vector3(0f, superPackPurchasables.transform.localPosition.y, 0f);
            foreach (ShopPurchasable purchasable in superPackItems)
            {
                Vector3 newPosition = new Vector3(0,
                   0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }
            if (superPackItems.Count > 0)
            {
                // Adds a gap before the medallions; for a first super pack of height 10 and 2
                // super packs, the cursor moves by 10 - 2 × 2.5 = 5.
                current += superPackItems[0].Height - (superPackItems.Count * 2.5f);
            }

            // Medallion rows follow the super packs on the same cursor.
            medallionPurchasables.transform.localPosition = new Vector3(0f, medallionPurchasables.transform.localPosition.y, 0f);

            foreach (ShopPurchasable purchasable in medallionItems)
            {
                Vector3 newPosition = new Vector3(0,
                   0,
                    current + purchasable.Extent +
                    ShopConstants.LINE_SPACING);
                purchasable.transform.localPosition = newPosition;

                current += BoundsAttempts.CalculateBounds(purchasable.gameObject).size.z / 2 + ShopConstants.LINE_SPACING;
            }
        }
        else {
            // When super packs are not re-laid, the medallion section's renderer is hidden while
            // its scale differs from one and shown otherwise.
            if (medallionSection.transform.localScale != Vector3.one)//scaled down
            {
                medallionSection.GetComponent<Renderer>().enabled = false;               
            }
            else {
                medallionSection.GetComponent<Renderer>().enabled = true;
            }
            
        }

    }
    /// <summary>
    /// Each group decides from expandedItem whether it re-lays itself.
    /// </summary>
    void DoLayout(GameObject expandedItem)
    {
        LayoutCurrency(expandedItem);
        LayoutBoosts(expandedItem);
        LayoutBundles(expandedItem);
    }

    void OnExpandItemChange(EventParamsInfo epi)
    {

        // PARAM_1 carries the section object whose row expanded or collapsed.
        DoLayout((GameObject)epi.parameters[EventParamsInfo.PARAM_1]);
    }

    void OnPurchaseSucceeded(EventParamsInfo epi)
    {
        // Only the bundles tab reacts; it re-queues a scroll offset from the purchased item's name
        // and then returns initialTab to currency.
        switch(initialTab)
        {
            case (CURRENCY_TAB):
                break;
            case (BUNDLES_TAB):
                float height = 0;
                string name = epi["name"].ToString();
                // For the pack names, the offset passes both the character-bundle and pack rows at
                // 1.5 times their heights; two character bundles of height 4 plus one pack of
                // height 4 give -18.
                if(name == "mediumbundle" || name == "largebundle" || name == "extralargebundle")
                {
                    foreach(ShopPurchasable purchasable in this.charBundleItems)
                    {
                        height += purchasable.Height * 1.5f;
                    }
                    foreach (ShopPurchasable purchasable in this.packItems)
                    {
                        height += purchasable.Height * 1.5f;
                    }
                    initialSectionScrollOffset = -(height);
                }

                // For the character-bundle names, the offset passes only the character-bundle
                // rows; two of height 4 give -12.
                if (name == "low_char1" || name == "low_char2" || name == "low_char3" ||name == "med_char1" || name == "med_char2"
                    ||name == "med_char3"||name == "high_char1" ||name == "high_char2" || name == "high_char3")
                {
                    foreach (ShopPurchasable purchasable in this.charBundleItems)
                    {
                        height += purchasable.Height * 1.5f;
                    }
                    initialSectionScrollOffset = -(height);
                }
                
                EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ScrollableAreaScrollOffsetChanged, this.initialSectionScrollOffset)); 
                    initialTab = CURRENCY_TAB;
                break;
        }        
    }

    public void GoToCurrencySection(EventParamsInfo epi)
    { 
         // PARAM_1 must be a CurrencySection; the choice takes effect in the next shop instance,
         // because this one exits.
         ShopMenuScreen.NextShopMenuInstanceStartsAtCurrencySection((CurrencySection) epi.parameters[EventParamsInfo.PARAM_1]);
         this.Exit();
    }
    protected override void ExitPanel(string[] parameters)
    {
        // Teardown happens before base.ExitPanel; the flags, handlers, exit events and analytics
        // follow it.
        RemoveComponentsForDestory("DisplayShopCurrencySection");
        TutorialController.EndTutorials("PurchaseBoosts");
        base.ExitPanel(parameters);
        IsOpen = false;
        EventManager.Instance.RemoveHandler(this);
        EventManager.Instance.PostEvent(EXIT_SHOP);
        EventManager.Send(EventId.ShopExited);
        AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_Shop_To_Lobby);
        hasExited = false;
    }

    public static void GoToNeededShopCurrencySection(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
        // The failure reason is not read; only the button's currency type picks the section.
        ShopMenuScreen.NextShopMenuInstanceStartsAtCurrencySection(button.currencyType);
    }

    void PopupCountChanged(EventParamsInfo epi)
    {
        // PARAM_1 is the popup count; the shop closes once it reaches zero.
        if ((int)(epi.parameters[EventParamsInfo.PARAM_1]) == 0)
        {
            Exit();
        }        
    }

    void GrantFreeMagnetUpgrade(EventParamsInfo epi)
    {
        // Granted only when the magnet level is 0, so a player who already has an upgrade gets
        // nothing.
        if (PlayerInfo.Instance.SaveData.Magnet == 0)
        {                                     
                PlayerInfo.Instance.AddMagnetUpgrade();
                // Main.Magnet takes the level set by AddMagnetUpgrade, before the increment on the
                // next line.
                Main.Magnet = PlayerInfo.Instance.SaveData.Magnet;
                PlayerInfo.Instance.SaveData.Magnet = PlayerInfo.Instance.SaveData.Magnet + 1;
                UWS_player.PUT(PlayerInfo.Instance.CreatePlayerData(),
                    new Action<string>((statusMessage) =>
                    {
                        // When the upload returns a non-blank status, the data is also saved
                        // through UWS.PersistManager.
                        if (!statusMessage.IsNullOrWhiteSpace())
                        {

                            UWS.PersistManager.Instance.SaveData();
                        }
                    }));
        }
    }

    void CheckToTurnOffTutorialHand(EventParamsInfo epi) {
    	// The hand is hidden only while the hand flag is set and the magnet level is at least 1.
    	if (enabled_tutorial_hand && PlayerInfo.Instance.SaveData.Magnet >= 1)
		{
			Tutorial_Hand.Hide();
		}
    }
}
