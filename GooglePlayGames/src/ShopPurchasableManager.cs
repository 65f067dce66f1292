/*
 * Holds the shop catalogue and grants what the player buys. Start sets the static instance and
 * reads the store, bundles and limited time offers resources into lists, opening and closing a
 * LoadResponse. Lookups such as getItem, GetIAPType and GetItemsBySection need Start to have run,
 * as the lists are null before it. The On...Purchased handlers grant by the button's product id:
 * currency to the chest reward values, bundles through GrantBundle, boosts through GrantBoost,
 * levels through SkillUpgrades. The global usings let other files name CurrencyItem and ShopItem
 * unqualified.
 */
global using CurrencyItem = ShopPurchasableManager.CurrencyItem;
global using ShopItem = ShopPurchasableManager.ShopItem;
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using UnityEngine;

public class ShopPurchasableManager : F_EventListener, ILoadable
{
    /// <summary>
    /// Product id prefixes. GrantCurrency strips the coin, crystal and pack prefixes and reads the
    /// rest as an amount, e.g. spdash.coins.500 gives 500. GrantBoost strips BOOST_PREFIX to get
    /// the boost id.
    /// </summary>
    public const string COIN_PREFIX = "spdash.coins.";
    public const string CRYSTAL_PREFIX = "spdash.crystals.";
    public const string PACK_PREFIX = "spdash.packs.";
    public const string CHARACTERBUNDLE_PREFIX = "spdash.bundles.";
    public const string SUPERPACK_PREFIX = "spdash.xbundles.";
    public const string BOOST_PREFIX = "spdash.boosts.";
    public const string TEAM_PREFIX = "spdash.team.";

    /// <summary>
    /// Boost ids as GrantBoost compares them, after the prefix is removed.
    /// </summary>
    public const string COIN_DOUBLER = "coindoubler";
    public const string HEAD_START = "headstart";
    public const string SUPER_SHIELD = "supershield";
    public const string REVIVE = "revive";
    public const string INFINITE_ENERGY = "infiniteenergy";

    /// <summary>
    /// IAP_ITEM_GRANTED builds the event handed to the parts manager for rider parts.
    /// BUNDLE_GRANTED is posted with the bundle id once a bundle is fully granted.
    /// </summary>
    public const string IAP_ITEM_GRANTED = "iapItemGranted";
    public const string BUNDLE_GRANTED = "bundleGranted";

    /// <summary>
    /// Resource names, each loaded with Resources.Load and parsed as JSON text.
    /// </summary>
    private const string STORE_ASSETNAME = "store";
    private const string BUNDLES_ASSETNAME = "bundles";
    private const string BUNDLES_OVERLAY = "bundles_overlay";
    private const string REDEMPTIONCODE_ASSETNAME = "redemptioncodes";
    private const string LTO_ASSETNAME = "limitedtimeoffers";

    /// <summary>
    /// Limited time offers. LoadDeals matches bundle deals from other tracks against these, and
    /// GetCurrentOffer chooses among them.
    /// </summary>
    protected List<OfferDefinition> offers;
    private List<CurrencyItem> currencyItems;
    private List<BoostItem> boostItems;
    private List<AbilityItem> abilityItems;
    private List<AbilityItem> powerupItems;
    private List<Bundle> bundles;
    private List<Bundle> codeRedemptionRewards;
    private List<Deal> deals;
    private List<RedemptionCode> redemptionCodes;

    /// <summary>
    /// Set at the start of Start and read through Instance and GetInstance; null until then.
    /// </summary>
    static ShopPurchasableManager instance = null;
    private LoadResponse loadResponse;

    public static ShopPurchasableManager Instance
    {
        get { return instance; }
    }

    public static ShopPurchasableManager GetInstance()
    {
        return instance;
    }

    public class ShopItem
    {
        /// <summary>
        /// ui comes from each entry's ui field; state stays Normal unless LoadDeals marks the item
        /// BestDeal.
        /// </summary>
        public string ui;
        public State state;
        public enum State
        {
            Normal = 0,
            BestDeal,
            Popular,
            DealOfTheWeek,
            Hidden
        }
    }

    /// <summary>
    /// A currency on sale; itemType, also read as Type, says which currency. A price names the
    /// currency it is paid in with one of these too (Cost.purchaseCurrency), as CurrencyItem.
    /// </summary>
    public class CurrencyItem : ShopItem
    {
        public const string ADTYPE_COINS = "coins";
        public const string ADTYPE_LIFECRYSTALS = "crystals";

        public string productId;
        /// <summary>
        /// Also the key this currency is filed under in GetItemsBySection.
        /// </summary>
        public string itemType;

        public string Type
        {
            get { return itemType; }
        }

        /// <summary>
        /// The price and the amount granted, from the price catalogue's entry for productId.
        /// </summary>
        public Cost CurrencyCost
        {
            // Each read asks the price catalogue again; nothing is kept on the item.
            get { return PriceCatalogue.GetCurrencyEntry(productId).cost; }
        }

        public int CurrencyAmount
        {
            get { return PriceCatalogue.GetCurrencyEntry(productId).amount; }
        }
    }

    public class BoostItem : ShopItem
    {
        public string boostId;
        /// <summary>
        /// LoadBoosts sets 1 for every boost.
        /// </summary>
        public int numLevels;
        public string title;
        public string desc;
    }

    public class AbilityItem : ShopItem
    {
        public string abilityId;
        /// <summary>
        /// From the asset's numLevels, or from SkillUpgrades' max level for skills the asset leaves
        /// out.
        /// </summary>
        public int numLevels;
    }

    /// <summary>
    /// Counts a bundle grants, each read with AsInt from its rewards object. Two fields use other
    /// JSON names: mysteryBoxes comes from missionBoxes and maxEnergy from upgradedEnergy.
    /// </summary>
    public class BundleRewards
    {
        public int coins;
        public int crystals;
        public int mysteryBoxes;
        public int superBoxes;
        public int defenderUses;
        public int attackerUses;
        public int luckUses;
        public int riderParts;
        public int stackableEnergy;
        public int nonstackableEnergy;
        public int maxEnergy;
        /// <summary>
        /// Riders and gliders by alias key; GrantBundle matches these against the game's full
        /// lists.
        /// </summary>
        public List<GrantedRider> grantedRiders;
        public List<string> grantedGliders;
    }

    public class Bundle : ShopItem
    {
        public string bundleId;
        public bool isActive;
        /// <summary>
        /// Kept as read; storeSection also files the bundle in GetItemsBySection.
        /// </summary>
        public string prerequisite;
        public string storeSection;
        public BundleRewards rewards;

        /// <summary>
        /// How the bundle popup offers it: as an upsell, as a level to unlock, and the team icon
        /// it shows.
        /// </summary>
        public bool isUpsell;
        public bool isLevel;
        public string TeamIcon;
        public string TeamIconBundle;

        public Bundle()
        {
        }

        /// <summary>
        /// The bundle of that id, as a popup offers it; what it grants stays in the catalogue.
        /// </summary>
        public Bundle(string bundleId)
        {
            this.bundleId = bundleId;
        }

        public string Id
        {
            get { return bundleId; }
        }

        /// <summary>
        /// The price from the price catalogue, also spent as the bundle's Purchase.
        /// </summary>
        public Cost Price
        {
            // Each read asks the price catalogue again.
            get { return PriceCatalogue.GetBundlePrice(bundleId); }
        }

        public Cost Purchase
        {
            get { return Price; }
        }
    }

    /// <summary>
    /// An item sold through the store: its store product id and the price it is bought for.
    /// </summary>
    public class IAPShopItem
    {
        public string productId;
        /// <summary>
        /// Filled by GetIAPShopItemById from the bundle price, whose iapId becomes productId.
        /// </summary>
        public Cost Purchase;

        public string simple_id
        {
            get { return productId; }
        }
    }

    public enum IAPType
    {
        Currency,
        Bundle
    }

    public class Deal
    {
        public string trackId;
        public bool isFeatured;
        public string itemType;
        public string itemId;
        /// <summary>
        /// A fraction: LoadDeals divides the asset's percent by 100, so 25 becomes 0.25.
        /// </summary>
        public float discountPercent;
    }

    public class RedemptionCode
    {
        public enum Error
        {
            NoError,
            NullCode,
            NullReward,
            NoItems,
            FailedToAward
        }

        /// <summary>
        /// Parsed from hashPrefix with uint.Parse, which throws on a negative or non-numeric value.
        /// </summary>
        public uint hash;
        public string loc;
        /// <summary>
        /// The values of the code's rewards object, in order; the keys are dropped.
        /// </summary>
        public List<string> rewards;
    }

    public struct GrantedRider
    {
        public string character;
        /// <summary>
        /// May be null; GrantBundle then only marks the rider purchased.
        /// </summary>
        public string costume;
    }

    /// <summary>
    /// Searches every other list, so it needs them loaded first. It only marks the matched item; an
    /// item named by several deals simply stays BestDeal.
    /// </summary>
    private void LoadDeals(JSONNode dealsData)
    {
        deals = new List<Deal>();
        var dealsList = dealsData.AsArray.linqList;
        foreach (var deal in dealsList)
        {
            Deal d = new Deal();
            d.trackId = deal["track"];
            // bool.Parse accepts only true or false, in any letter case, and throws on anything
            // else.
            d.isFeatured = bool.Parse(deal["featured"]);
            d.itemId = deal["item_id"];
            d.itemType = deal["item_type"];
            d.discountPercent = deal["discount_percent"].AsFloat / 100f;

            // Explicitly configuring the items and their discounts on the purchase buttons
            // is no longer supported. Everything is controlled by the deals customquery.
            ShopItem targetItem = null;
            // Crystal deals search the currency items by productId; the boost, ability and power
            // types search their own lists by id.
            if (d.itemType == StoreElementType.crystals.ToString())
            {
                targetItem = currencyItems.FirstOrDefault(item => { return (item as CurrencyItem).productId == d.itemId; });
            }
            else if(d.itemType == "boost")
            {
                targetItem = boostItems.FirstOrDefault(item => { return (item as BoostItem).boostId == d.itemId; });
            }
            else if(d.itemType == "ability")
            {
                targetItem = abilityItems.FirstOrDefault(item => { return (item as AbilityItem).abilityId == d.itemId; });
            }
            else if(d.itemType == "power")
            {
                targetItem = powerupItems.FirstOrDefault(item => { return (item as AbilityItem).abilityId == d.itemId; });
            }
            else if(d.itemType == "bundle")
            {
                // Bundle deals on the event profile's store track search the catalogue bundles;
                // deals on any other track search the limited time offers.
                if (d.trackId == G.eventProfile.product_info.storeTrackId) {
                    targetItem = bundles.FirstOrDefault(item => { return item.bundleId == d.itemId; });
                }
                else {
                    targetItem = offers.FirstOrDefault(item => {
                        return item.bundleId == d.itemId;
                    });
                }
            }
            
            else
            {
                Debug.LogWarning("Unexpected deal item type " + d.itemType);
            }
            
            // Mark the targeted item as best deal. It will get found if found
            // we silently aren't aware of it otherwise.
            if (targetItem != null)
            {
                targetItem.state = ShopPurchasableManager.ShopItem.State.BestDeal;
            }
        }
    }

    private void LoadCurrency(JSONNode currencyData)
    {
        currencyItems = new List<CurrencyItem>();
        var currencyList = currencyData.AsArray.linqList;
        foreach (var item in currencyList)
        {
            CurrencyItem c = new CurrencyItem();
            c.ui = item["ui"];
            c.productId = item["productId"];
            c.itemType = item["itemType"];
            currencyItems.Add(c);
        }
    }

    private void LoadBoosts(JSONNode boostData)
    {
        boostItems = new List<BoostItem>();
        var bonusList = boostData.AsArray.linqList;
        foreach (var item in bonusList)
        {
            BoostItem b = new BoostItem();
            b.ui = item["ui"];
            b.boostId = item["boostId"];
            b.numLevels = 1;
            b.title = item["title"];
            b.desc = item["desc"];
            boostItems.Add(b);
        }
    }

    private void LoadAbilities(JSONNode abilityData)
    {
        abilityItems = new List<AbilityItem>();
        var list = abilityData.AsArray.linqList;
        foreach (var bundle in list)
        {
            AbilityItem b = new AbilityItem();
            b.ui = bundle["ui"];
            b.abilityId = bundle["abilityId"];
            b.numLevels = bundle["numLevels"].AsInt;
            abilityItems.Add(b);
        }

        // Every skill the asset leaves out still gets an item, with SkillUpgrades' max level and
        // no ui. A listed flows item counts for the tornado skill, so tornado gets no extra item.
        for (int i = 0; i < SkillBase.AllSkills().Length; i++)
        {
            Skill skill = SkillBase.AllSkills()[i];
            bool found = false;
            for (int j = 0; j < abilityItems.Count; j++)
            {
                var item = abilityItems[j];
                if (item.abilityId == skill.skillName || 
                    skill.skillName == "tornado" && item.abilityId == "flows")
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                AbilityItem b = new AbilityItem();
                b.abilityId = skill.skillName;
                b.numLevels = SkillUpgrades.instance.GetMaxLevel(skill);
                abilityItems.Add(b);
            }
        }
    }
    
    private void LoadPowerups(JSONNode abilityData)
    {
        powerupItems = new List<AbilityItem>();
        var list = abilityData.AsArray.linqList;
        foreach (var bundle in list)
        {
            AbilityItem b = new AbilityItem();
            b.ui = bundle["ui"];
            b.abilityId = bundle["abilityId"];
            b.numLevels = bundle["numLevels"].AsInt;
            powerupItems.Add(b);
        }

        // The same fill-in for charged powerups, matched by exact name only.
        for (int i = 0; i < SkillBase.AllChargedPowerups().Length; i++)
        {
            Skill skill = SkillBase.AllChargedPowerups()[i];
            bool found = false;
            for (int j = 0; j < powerupItems.Count; j++)
            {
                var item = powerupItems[j];
                if (item.abilityId == skill.skillName)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                AbilityItem b = new AbilityItem();
                b.abilityId = skill.skillName;
                b.numLevels = SkillUpgrades.instance.GetMaxLevel(skill);
                powerupItems.Add(b);
            }
        }
    }

	public void LoadOffers(JSONNode root) {
		// The offers array is written back to JSON text so LitJson can map it onto OfferDefinition
		// objects.
		offers = LitJson.JsonMapper.ToObject<List<OfferDefinition>>(root["offers"].ToString());
	}

    /// <summary>
    /// Adds each parsed bundle to bundleList. With append false, the bundles field is first
    /// replaced by a new empty list; Start makes the list itself and passes it with append true.
    /// </summary>
    public void LoadBundles(JSONNode bundlesData, List<Bundle> bundleList, bool append)
    {
        if (!append) {
            bundles = new List<Bundle>();
        }
        var bundlesList = bundlesData.AsArray.linqList;
        foreach (var bundle in bundlesList)
        {
            Bundle b = new Bundle();

            b.bundleId = bundle["bundleId"];
            b.isActive = bundle["isActive"].AsBool;
            b.prerequisite = bundle["prerequisite"];
            b.storeSection = bundle["storeSection"];
            b.rewards = new BundleRewards();
            b.rewards.coins = bundle["rewards"]["coins"].AsInt;
            b.rewards.crystals = bundle["rewards"]["crystals"].AsInt;
            b.rewards.mysteryBoxes = bundle["rewards"]["missionBoxes"].AsInt;
            b.rewards.superBoxes = bundle["rewards"]["superBoxes"].AsInt;
            b.rewards.defenderUses = bundle["rewards"]["defenderUses"].AsInt;
            b.rewards.attackerUses = bundle["rewards"]["attackerUses"].AsInt;
            b.rewards.luckUses = bundle["rewards"]["luckUses"].AsInt;
            b.rewards.riderParts = bundle["rewards"]["riderParts"].AsInt;
            b.rewards.stackableEnergy = bundle["rewards"]["stackableEnergy"].AsInt;
            b.rewards.nonstackableEnergy = bundle["rewards"]["nonstackableEnergy"].AsInt;
            b.rewards.maxEnergy = bundle["rewards"]["upgradedEnergy"].AsInt;

            b.rewards.grantedRiders = new List<GrantedRider>();
            var b_riders = bundle["rewards"]["grantedRiders"].AsArray.linqList;
            foreach (var r_node in b_riders)
            {
                GrantedRider r = new GrantedRider();
                r.character = r_node["character"];
                r.costume = r_node["costume"];
                b.rewards.grantedRiders.Add(r);
            }

            b.rewards.grantedGliders = new List<string>();
            var b_gliders = bundle["rewards"]["grantedGliders"].AsArray.linqList;
            foreach (var g_node in b_gliders)
            {
                // Each glider entry is read as its string value.
                b.rewards.grantedGliders.Add(g_node);
            }

            bundleList.Add(b);
        }
    }

    public void LoadRedemptionCodes(JSONNode root)
    {
        // Replaces any earlier redemption codes with those under codesToAward.
        List<JSONNode> list = root["codesToAward"].AsArray.linqList;
        redemptionCodes = new List<RedemptionCode>();
        foreach (var code in list)
        {
            RedemptionCode r = new RedemptionCode();
            r.hash = uint.Parse(code["hashPrefix"]);
            r.loc = code["loc"];
            r.rewards = new List<string>();
            var rewards = code["rewards"].AsObject;
            List<KeyValuePair<string, JSONNode>> rewardsList = rewards.linqAll;
            foreach (var reward in rewardsList)
            {
                r.rewards.Add(reward.Value);
            }

            redemptionCodes.Add(r);
        }
    }

    /// <summary>
    /// Loads the catalogue from the store asset (currency, boosts, abilities, powerups and deals),
    /// the bundles asset (an array) and the limited time offers asset, then answers GameManager.
    /// Deals load last, as they mark items of the other lists.
    /// </summary>
    public void Start()
    {
        // Set before any loading, so Instance is already this object while the lists are still
        // being read.
        instance = this;
        SetLoadResponse(false);

        JSONNode store = JSON.Parse(Resources.Load<TextAsset>(STORE_ASSETNAME).text);
        LoadCurrency(store["currency"]);
        LoadBoosts(store["boosts"]);
        LoadAbilities(store["abilities"]);
        LoadPowerups(store["powerups"]);
        // A fresh list, filled with append true so LoadBundles adds to it without resetting
        // anything.
        bundles = new List<Bundle>();
        LoadBundles(JSON.Parse(Resources.Load<TextAsset>(BUNDLES_ASSETNAME).text), bundles, true);
        LoadOffers(JSON.Parse(Resources.Load<TextAsset>(LTO_ASSETNAME).text));
        LoadDeals(store["deals"]);

        SetLoadResponse(true, true, GetType().Name + ": " + STORE_ASSETNAME);
    }

    /// <summary>
    /// The currency, boost or bundle with this id, or null.
    /// </summary>
    public ShopItem getItem(string itemId)
    {
        // Currencies are searched first, then boosts, then bundles, and the first match wins;
        // abilities, powerups and offers are not searched.
        return (ShopItem)currencyItems.Find(item => item.productId == itemId)
            ?? (ShopItem)boostItems.Find(item => item.boostId == itemId)
            ?? bundles.Find(item => item.bundleId == itemId);
    }

    /// <summary>
    /// The store product of a bundle, from the product id its price names.
    /// </summary>
    public IAPShopItem GetIAPShopItemById(string itemId)
    {
        // Any id is treated as a bundle id: the price comes from the catalogue and its iapId
        // becomes the product id.
        IAPShopItem item = new IAPShopItem();
        item.Purchase = PriceCatalogue.GetBundlePrice(itemId);
        item.productId = item.Purchase.iapId;
        return item;
    }

    /// <summary>
    /// A currency product when the catalogue sells it as currency, a bundle otherwise.
    /// </summary>
    public IAPType GetIAPType(string itemId)
    {
        // Anything that is not a currency productId, an unknown id included, counts as a bundle.
        return currencyItems.Exists(item => item.productId == itemId) ? IAPType.Currency : IAPType.Bundle;
    }

    /// <summary>
    /// The store items of the catalogue: its bundles whose price names a store product.
    /// </summary>
    public IAPShopItem[] GetIAPShopItems()
    {
        // Bundles whose price has no iapId are left out; each kept bundle's price is fetched
        // twice, once here and once in GetIAPShopItemById.
        return bundles.Where(b => !string.IsNullOrEmpty(PriceCatalogue.GetBundlePrice(b.bundleId).iapId)).Select(b => GetIAPShopItemById(b.bundleId)).ToArray();
    }

    /// <summary>
    /// The catalogue by shop section: a currency under its type and a bundle under its store
    /// section, the two kinds a shop row sells. A section holds one item, the last one listed.
    /// </summary>
    public Dictionary<string, ShopItem> GetItemsBySection()
    {
        Dictionary<string, ShopItem> sections = new Dictionary<string, ShopItem>();
        foreach (CurrencyItem item in currencyItems)
        {
            // Currencies are filed first, so a bundle whose storeSection equals a currency's
            // itemType replaces it.
            sections[item.itemType] = item;
        }
        foreach (Bundle item in bundles)
        {
            sections[item.storeSection] = item;
        }
        return sections;
    }

    public void GrantBundleWithId(string bundleId)
    {
        // Only catalogue bundles are searched, not offers.
        GrantBundle(bundles.Find(b => b.bundleId == bundleId), bundleId);
    }

    /// <summary>
    /// Opens a LoadResponse on the first not-complete call, passes every call on to it and drops it
    /// once complete. A completion with nothing pending does nothing, and a later start opens a
    /// fresh one.
    /// </summary>
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        if(!loadComplete && loadResponse == null) {
            loadResponse = new LoadResponse();
        }
        
        if(loadResponse != null) {
            loadResponse.NotifyOfCompletion(loadComplete, success, message);
        }

        if(loadComplete) {
            loadResponse = null;
        }
    }
    
    #region purchase completion logic
    public void OnCurrencyPurchased(PurchaseButton button) {
        GrantCurrency(button.productId);
    }
    
    public void OnBundlePurchased(PurchaseButton button) {
        GrantBundle(button.bundle, button.productId);
    }
    
    public void OnBoostPurchased(PurchaseButton button) {
        GrantBoost(button.productId);
    }
    
    public void OnAbilityLevelPurchased(PurchaseButton button) {
        // Raises the named ability one level above its current level.
        SkillUpgrades.instance.SetLevel(button.productId, SkillUpgrades.instance.GetLevel(button.productId) + 1);
    }
    
    public void OnAbilityUsePurchased(PurchaseButton button) {
        // Adds the button's count of uses, filling the element slot first as AddAbilityUse does.
        AddAbilityUse(button.productId, button.consumableCount);
    }
    
    public void OnPowerupLevelPurchased(PurchaseButton button) {
        // One level up, the same way as for abilities.
        SkillUpgrades.instance.SetLevel(button.productId, SkillUpgrades.instance.GetLevel(button.productId) + 1);
    }
    #endregion

    public void GetCurrentOffer(out OfferDefinition offer, out Bundle bundle)
    {
        // bundle is the catalogue bundle the chosen offer names, or null when no offer is chosen
        // or no bundle has its id.
        offer = PurchasableInterface.BestOfferForPlayer(offers);

        if (offer != null) {
            string offerBundleId = offer.bundleId;
            bundle = this.bundles.Find(b => b.bundleId == offerBundleId);
        }
        else {
            bundle = null;
        }
    }
    
    private void GrantCurrency(string productId)
    {
        // Example: spdash.crystals.50 becomes 50 and adds 50 rewardable crystals. When the rest is
        // not a whole number, nothing is granted.
        string currencyString = productId.Replace(COIN_PREFIX, "");
        currencyString = currencyString.Replace(CRYSTAL_PREFIX, "");
        currencyString = currencyString.Replace(PACK_PREFIX, "");
        int currencyNumber;
        bool wasParsed = int.TryParse(currencyString, out currencyNumber);
        if (wasParsed)
        {
            if (productId.Contains(COIN_PREFIX))
                ChestRewardValues.instance.rewardableCoins += currencyNumber;

            if (productId.Contains(CRYSTAL_PREFIX))
                ChestRewardValues.instance.rewardableCrystals += currencyNumber;
        }
    }

    private void GrantBundle(Bundle bundle, string productId)
    {
        // Grants in a fixed order: currency, ability uses, boxes, rider parts, riders, gliders,
        // then the inventory action and the granted event.
        BundleRewards reward = bundle.rewards;

        // Add coins and life crystals
        ChestRewardValues.instance.rewardableCoins += reward.coins;
        ChestRewardValues.instance.rewardableCrystals += reward.crystals;

        // Grant abilities
        AddAbilityUse(SkillBase.SPD_DefenderShield.skillName, reward.defenderUses);
        AddAbilityUse(SkillBase.SPD_AttackerSpike.skillName, reward.attackerUses);
        AddAbilityUse(SkillBase.SPD_Magnet.skillName, reward.luckUses);

        // Grant mystery boxes: the first opens in the mystery box popup
        if (reward.mysteryBoxes > 0)
        {
            // Common boxes are checked first; super boxes count only when there are no common
            // ones. One box opens now and the rest are kept, e.g. 3 boxes leave 2 in
            // leftoverMissionBoxes.
            GuiManager.OpenPopUp(typeof(PopupGoMysteryBox), false, StoreConstants.Currency.GEMS, SingletonManager<MysteryBoxManager>.instance.GetMysteryBox(MysteryBoxManager.MysteryBoxType.Common));
            ChestRewardValues.instance.leftoverMissionBoxes = reward.mysteryBoxes - 1;
        }
        else if (reward.superBoxes > 0)
        {
            GuiManager.OpenPopUp(typeof(PopupGoMysteryBox), false, StoreConstants.Currency.CASH, SingletonManager<MysteryBoxManager>.instance.GetMysteryBox(MysteryBoxManager.MysteryBoxType.Super));
            ChestRewardValues.instance.leftoverMissionBoxes = reward.superBoxes - 1;
        }

        // Grant rider parts
        if (reward.riderParts > 0)
        {
            // The parts manager is told before the rider coins grow. The parts-gained count goes
            // up once per bundle, however many parts it holds.
            PartsManager.instance.OnWillGetRewardPart(new IAPGrantedEvent(new EventParamsInfo(ShopPurchasableManager.IAP_ITEM_GRANTED, 0)));
            G.user.riderCoins += reward.riderParts;
            G.user.characterPartsGained.Increment(account: G.user.selectedAccount);
        }

        // grant riders
        Character[] allCharacters = Character.GetAllCharacters();
        foreach (var grantedRider in reward.grantedRiders)
        {
            foreach (var character in allCharacters)
            {
                // Matched by alias key, and the first match ends the search; an unknown key grants
                // nothing.
                if (character.aliasKey == grantedRider.character)
                {
                    character.isPurchased = true;
                    if (grantedRider.costume != null)
                    {
                        // A costume found in the shared costume table is unlocked along with its
                        // rewards. An unknown costume name unlocks the shared costume instead,
                        // when there is one.
                        if (G.sharedCostumesByType.ContainsKey(grantedRider.costume))
                        {
                            G.sharedCostumesByType[grantedRider.costume].unlocked = true;
                            SingletonManager<EarnManager>.instance.GrantCostumeUnlockRewards(character.aliasKey, grantedRider.costume);
                        }
                        else if (G.sharedCostume != null)
                        {
                            G.sharedCostume.unlocked = true;
                        }
                    }
                    break;
                }
            }
        }

        if (reward.grantedRiders.Count > 0)
        {
            // One character_bought action per bundle with riders, carrying the bundle id.
            SingletonManager<EventsManager>.instance.TakeAction(IAPEvents.TRIGGER_ACTION, "character_bought", "", bundle.bundleId, "");
        }

        // grant gliders
        Glider[] allGliders = Glider.GetAllGliders();
        foreach (var grantedGlider in reward.grantedGliders)
        {
            foreach (var glider in allGliders)
            {
                if (glider.aliasKey == grantedGlider)
                {
                    // DLC gliders get their own piece total; others get Glider.MAX_PIECE_INDEX.
                    if (glider.isDLC)
                    {
                        glider.pieceIndex = glider.totalPieces;                       
                    }
                    else
                    {
                        glider.pieceIndex = Glider.MAX_PIECE_INDEX;
                    }
                    break;
                }
            }
        }

        // Runs once, after every grant above.
        SingletonManager<EventsManager>.instance.TakeAction(EventsManager.INVENTORY);

        // The shop rows hear of the bundle granted, under its id.
        EventManager.Instance.PostEvent(BUNDLE_GRANTED, EventAction.FireAndForget, bundle.bundleId);
    }

    private void AddAbilityUse(string abilityId, int amount)
    {
        int remainder = amount;

        // Skills for which GetSkillInWithBar holds, and skills with no element slot, send every
        // use to the bucket.
        if (!SkillUpgrades.instance.GetSkillInWithBar(abilityId))
        {
            ElementSlot currentElementSlot = SkillUpgrades.instance.GetElementSlot(abilityId);
            if (currentElementSlot != null)
            {
                // each slot has a max skill level, which is also amount of uses you get by default
                int maxSlotUses = currentElementSlot.GetMaxSlotLevel();
                if (amount > 0)
                {
                    // Example: a slot whose max is 3, holding 1 and given 5, takes 2 and sends the
                    // other 3 to the bucket; a full slot sends all 5. A zero amount still calls
                    // the bucket with 0.
                    int okAmount = maxSlotUses - currentElementSlot.skillAmount;
                    if (okAmount > 0)
                    {
                        int added = Mathf.Min(amount, okAmount);
                        currentElementSlot.skillAmount += added;
                        remainder -= added;
                    }
                }
            }
        }

        ChestRewardValues.instance.AddRemainderToBucket(abilityId, remainder);
    }

    /// <summary>
    /// The boost id is the product id less BOOST_PREFIX. A coin doubler, free revive or infinite
    /// energy is kept in the save; a head start or super shield is one more use of it, kept as
    /// the ability uses are. The grant is saved.
    /// </summary>
    private void GrantBoost(string productId)
    {
        string boostId = productId.Replace(BOOST_PREFIX, "");
        switch (boostId)
        {
            case COIN_DOUBLER:
                G.user.hasCoinDoubler = true;
                EventManager.Instance.PostEvent(PlayerInfo.COIN_DOUBLE_GRANTED);
                break;
            case REVIVE:
                G.user.hasFreeRevive = true;
                // A revive sets the flag and also adds one to the free revive count.
                G.user.freeRevives++;
                break;
            case INFINITE_ENERGY:
                G.user.hasInfiniteEnergy = true;
                break;
            case HEAD_START:
            case SUPER_SHIELD:
                AddAbilityUse(boostId, 1);
                break;
        }
        // Saved even when the id matches no case.
        PersistentDataManager.Save();
    }
    
    private void OnPurchaseSucceeded(EventParamsInfo epi)
    {
        BasePurchase basePurchase = epi as BasePurchase;
        if(basePurchase == null) return;
    }
}
