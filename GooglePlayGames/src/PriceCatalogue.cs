/*
 * Parses the prices text asset into lookup tables for deals, riders, gliders, glider upgrades,
 * tracks, revives, challenge skips, currency packs, bundles, boosts, abilities and powerups. Start
 * sets the static instance, parses with append false so that every table is rebuilt, and then
 * reports completion to its LoadResponse. The static getters read through that instance, so they
 * need Start to have run first. With append true, the loaders add to the existing tables: list
 * tables gain duplicate entries, while keyed tables replace matching keys.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class PriceCatalogue : ILoadable {

    /// <summary>
    /// The name under Resources that Start loads as a TextAsset.
    /// </summary>
    private const string PRICES_ASSETNAME = "prices";
    private const string OVERLAY_ASSETNAME = "prices_overlay";

    /// <summary>
    /// Created by Start and set to null by SetLoadResponse, so each Start reports completion at
    /// most once.
    /// </summary>
    private LoadResponse loadResponse;

    /// <summary>
    /// Deals for each item type; the JSON section characters fills the character type.
    /// </summary>
    private Dictionary<DealItemType, List<DealEntry>> deals;
    private List<RiderPriceEntry> riderPrices;
    private List<GliderPriceEntry> gliderPrices;
    /// <summary>
    /// Costs for each upgrade type, in the order their entries appear in the JSON.
    /// </summary>
    private Dictionary<GliderUpgrades, List<Cost>> gliderUpgrades;
    private List<TrackPriceEntry> trackPrices;
    /// <summary>
    /// Gets one entry per parse that has a save_me section; an appended parse adds a second entry
    /// instead of replacing the first.
    /// </summary>
    private List<Cost> revivePrices;
    /// <summary>
    /// At most one cost per difficulty; a later entry for the same difficulty replaces the earlier
    /// one.
    /// </summary>
    private Dictionary<MissionDifficulty, Cost> challengeSkipPrices;
    private List<CurrencyEntry> currencyPrices;
    private List<BoostPriceEntry> boostPrices;
    private List<BundlePriceEntry> bundlePrices;
    private List<AbilityPriceEntry> abilityPrices;
    private List<AbilityPriceEntry> powerupPrices;
    /// <summary>
    /// Rider id to level; null until the first ClearLevelRiderDiscounts, so calling
    /// AddLevelRiderDiscount before it throws NullReferenceException, and the same holds for the
    /// glider table.
    /// </summary>
    private Dictionary<string,int> levelRiderDiscounts;
    private Dictionary<string,int> levelGliderDiscounts;

    private static PriceCatalogue instance = null;

    /// <summary>
    /// The loaded catalogue, which the stat data gives its level discounts to.
    /// </summary>
    public static PriceCatalogue Instance { get { return instance; } }
    private const int BUNDLE_PRICE_ROUND = 5;

    public void ClearLevelRiderDiscounts() {
        // Creates the table on first use and only empties it afterwards.
        if (levelRiderDiscounts == null) {
            levelRiderDiscounts = new Dictionary<string, int>();
        } else {
            levelRiderDiscounts.Clear();
        }
    }

    public void AddLevelRiderDiscount(int level, string rider) {
        // Assigning through the indexer means a rider added again keeps only its latest level.
        levelRiderDiscounts[rider] = level;
    }

    public void ClearLevelGliderDiscounts() {
        if (levelGliderDiscounts == null) {
            levelGliderDiscounts = new Dictionary<string, int>();
        } else {
            levelGliderDiscounts.Clear();
        }
    }

    public void AddLevelGliderDiscount(int level, string glider) {
        levelGliderDiscounts[glider] = level;
    }

    private void ParsePriceData(string assetText, bool append) {
        // A text that does not start with an opening brace is wrapped in braces, so a file of bare
        // key-value pairs parses as one object.
        if (!assetText.StartsWith("{")) {
            assetText = '{' + assetText + '}';
        }

        JSONNode data = JSON.Parse(assetText);

        // Each loader gets its section node, and a section missing from the text fails the
        // loader's != null check, which leaves that table empty on a full parse and untouched on
        // an append.
        LoadDeals(data["deals"], append);
        LoadRiderPrices(data["riders"], append);
        LoadGliderPrices(data["gliders"], append);
        LoadGliderUpgrades(data["glider_upgrades"], append);
        LoadTrackPrices(data["tracks"], append);
        LoadRevivePrices(data["save_me"], append);
        LoadChallenges(data["challenges"], append);
        LoadCurrency(data["currency"], append);
        LoadBundlePrices(data["bundles"], append);
        LoadBoostPrices(data["boosts"], append);
        LoadAbilityPrices(data["abilities"], append);
        LoadPowerupPrices(data["powerups"], append);
    }

    /// <summary>
    /// Parses the prices asset and answers GameManager.
    /// </summary>
    public void Start() {
        // The instance is published before parsing, so a parse that throws leaves it set with
        // partly built tables and sends no load response.
        instance = this;
        loadResponse = new LoadResponse();
        // Resources.Load yields null for a missing asset, and reading .text then throws.
        ParsePriceData(Resources.Load<TextAsset>(PRICES_ASSETNAME).text, false);
        // Reports success with a message such as "PriceCatalogue: prices".
        SetLoadResponse(true, true, GetType().Name + ": " + PRICES_ASSETNAME);
    }

    /// <summary>
    /// The loaded catalogue's entry for a currency product, or null.
    /// </summary>
    public static CurrencyEntry GetCurrencyEntry(string productId) {
        // List.Find returns null when no product id matches.
        return instance.currencyPrices.Find(entry => entry.productId == productId);
    }

    /// <summary>
    /// The loaded catalogue's price of a bundle; a store bundle's price names its product id.
    /// </summary>
    public static Cost GetBundlePrice(string bundleId) {
        // An unknown bundle id makes Find return null, and reading .cost then throws
        // NullReferenceException.
        return instance.bundlePrices.Find(entry => entry.bundleId == bundleId).cost;
    }

    /// <summary>
    /// The riders ("character") or gliders ("glider") on deal, each with its discount as a
    /// fraction of the price, e.g. 0.25 for 25% off.
    /// </summary>
    public static Dictionary<string, float> GetDealDiscounts(string itemType) {
        Dictionary<string, float> discounts = new Dictionary<string, float>();
        List<DealEntry> entries;
        // Enum.Parse is case-sensitive and throws for an itemType other than character or glider;
        // a type with no deals gives an empty dictionary.
        if (instance.deals.TryGetValue((DealItemType)System.Enum.Parse(typeof(DealItemType), itemType), out entries)) {
            foreach (DealEntry entry in entries) {
                // A repeated item id keeps its last discount.
                discounts[entry.itemId] = entry.discount;
            }
        }
        return discounts;
    }

    /// <summary>
    /// The loaded catalogue's price of a rider, or null (unavailable) when it lists none.
    /// </summary>
    public static Cost GetRiderPrice(string characterId) {
        // Find returns the first match, so after an appended parse the earlier price for a rider
        // still wins.
        RiderPriceEntry entry = instance.riderPrices.Find(e => e.characterId == characterId);
        return entry == null ? null : entry.cost;
    }

    /// <summary>
    /// The loaded catalogue's price of a glider, or null (unavailable) when it lists none.
    /// </summary>
    public static Cost GetGliderPrice(string gliderId) {
        // Glider entries keep the glider id in the characterId field.
        GliderPriceEntry entry = instance.gliderPrices.Find(e => e.characterId == gliderId);
        return entry == null ? null : entry.cost;
    }

    /// <summary>
    /// The loaded catalogue's price of a powerup's next level after the one given, or null when it
    /// lists none.
    /// </summary>
    public static Cost GetPowerupUpgradePrice(string abilityId, int level) {
        AbilityPriceEntry entry = instance.powerupPrices.Find(e => e.abilityId == abilityId);
        // upgradeCost is indexed by level from 0; e.g. three upgrade costs give prices for levels
        // 0 to 2 and null from level 3 on, while a negative level throws.
        return entry == null || entry.upgradeCost == null || level >= entry.upgradeCost.Count ? null : entry.upgradeCost[level];
    }

    #region ILoadable

    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "") {
        // The field is set to null before the notify, so a call made again from the completion
        // handler finds nothing left to notify.
        LoadResponse existingLoadResponse = loadResponse;
        loadResponse = null;
        if (existingLoadResponse != null)
            existingLoadResponse.NotifyOfCompletion(loadComplete, success, message);
    }

    #endregion

    #region Price loading

    private void LoadDeals(JSONNode dealsData, bool append) {
        // With append false the table is rebuilt; with append true the table from an earlier parse
        // must exist, because only the ability loaders create one when it is missing.
        if (!append) {
            deals = new Dictionary<DealItemType, List<DealEntry>>();
        }
        if (dealsData != null) {
            // A section that is not a JSON object makes the as-cast null, and the foreach then
            // throws NullReferenceException.
            foreach (KeyValuePair<string, JSONNode> item in dealsData as JSONClass) {
                // Keys other than characters and gliders are ignored.
                switch (item.Key) {
                    case "characters":
                        // A new list per section, so an appended deals section replaces that
                        // type's list instead of adding to it.
                        deals[DealItemType.character] = new List<DealEntry>();
                        foreach (KeyValuePair<string, JSONNode> deal in item.Value as JSONClass) {
                            DealEntry dealEntry = new DealEntry();
                            dealEntry.itemId = deal.Key;
                            dealEntry.discount = deal.Value.AsFloat;
                            deals[DealItemType.character].Add(dealEntry);
                        }
                        break;
                    case "gliders":
                        deals[DealItemType.glider] = new List<DealEntry>();
                        foreach (KeyValuePair<string, JSONNode> deal in item.Value as JSONClass) {
                            DealEntry dealEntry = new DealEntry();
                            dealEntry.itemId = deal.Key;
                            dealEntry.discount = deal.Value.AsFloat;
                            deals[DealItemType.glider].Add(dealEntry);
                        }
                        break;
                }
            }
        }
    }

    private void LoadRiderPrices(JSONNode riderData, bool append) {
        if (!append) {
            riderPrices = new List<RiderPriceEntry>();
        }
        if (riderData != null) {
            foreach (KeyValuePair<string, JSONNode> rider in riderData as JSONClass) {
                RiderPriceEntry riderEntry = new RiderPriceEntry();

                riderEntry.characterId = rider.Key;
                // Each rider entry is an object holding a costume and a cost with coins, crystals
                // and iap; an optional discount block holds a cost of the same shape.
                riderEntry.costumeId = rider.Value["costume"].Value;
                riderEntry.cost = new Cost(
                    rider.Value["cost"]["coins"].AsInt,
                    rider.Value["cost"]["crystals"].AsInt,
                    rider.Value["cost"]["iap"].Value);

                // discountCost stays null when the rider has no discount entry.
                if (rider.Value["discount"] != null) {
                    riderEntry.discountCost = new Cost(
                        rider.Value["discount"]["cost"]["coins"].AsInt,
                        rider.Value["discount"]["cost"]["crystals"].AsInt,
                        rider.Value["discount"]["cost"]["iap"].Value);
                }

                riderEntry.consolationMysteryBoxes = rider.Value["consolation"].AsInt;
                riderEntry.numParts = rider.Value["numParts"].AsInt;

                riderPrices.Add(riderEntry);
            }
        }
    }

    private void LoadGliderPrices(JSONNode gliderData, bool append) {
        if (!append) {
            gliderPrices = new List<GliderPriceEntry>();
        }
        if (gliderData != null) {
            foreach (KeyValuePair<string, JSONNode> glider in gliderData as JSONClass) {
                GliderPriceEntry gliderEntry = new GliderPriceEntry();

                gliderEntry.characterId = glider.Key;
                gliderEntry.cost = new Cost(
                    glider.Value["cost"]["coins"].AsInt,
                    glider.Value["cost"]["crystals"].AsInt,
                    glider.Value["cost"]["iap"].Value);

                // Same shape as the rider entries, but gliders carry no costume.
                if (glider.Value["discount"] != null) {
                    gliderEntry.discountCost = new Cost(
                        glider.Value["discount"]["cost"]["coins"].AsInt,
                        glider.Value["discount"]["cost"]["crystals"].AsInt,
                        glider.Value["discount"]["cost"]["iap"].Value);
                }

                gliderEntry.consolationMysteryBoxes = glider.Value["consolation"].AsInt;
                gliderEntry.numParts = glider.Value["numParts"].AsInt;

                gliderPrices.Add(gliderEntry);
            }
        }
    }

    private void LoadGliderUpgrades(JSONNode gliderUpgradeData, bool append) {
        if (!append) {
            gliderUpgrades = new Dictionary<GliderUpgrades, List<Cost>>();
        }
        if (gliderUpgradeData != null) {
            foreach (KeyValuePair<string, JSONNode> item in gliderUpgradeData as JSONClass) {
                List<Cost> costs = new List<Cost>();
                foreach (KeyValuePair<string, JSONNode> cost in item.Value as JSONClass) {
                    // Costs follow the order of the JSON object's entries, and the entry keys
                    // themselves are ignored.
                    costs.Add(new Cost(cost.Value["coins"].AsInt, cost.Value["crystals"].AsInt, cost.Value["iap"].Value));
                }
                // Assigning through the indexer lets a repeated upgrade type, including one
                // loaded by an earlier parse being appended to, replace the earlier costs.
                gliderUpgrades[GliderUpgrades.FromValue(item.Key)] = costs;
            }
        }
    }

    private void LoadTrackPrices(JSONNode trackData, bool append) {
        if (!append) {
            trackPrices = new List<TrackPriceEntry>();
        }
        if (trackData != null) {
            foreach (KeyValuePair<string, JSONNode> track in trackData as JSONClass) {
                TrackPriceEntry trackEntry = new TrackPriceEntry();

                trackEntry.trackId = track.Key;
                // Both rent and unlock are read for every track, so a missing block gives a Cost
                // built from absent values.
                trackEntry.rentCost = new Cost(
                    track.Value["rent"]["coins"].AsInt,
                    track.Value["rent"]["crystals"].AsInt,
                    track.Value["rent"]["iap"].Value);
                trackEntry.unlockCost = new Cost(
                    track.Value["unlock"]["coins"].AsInt,
                    track.Value["unlock"]["crystals"].AsInt,
                    track.Value["unlock"]["iap"].Value);

                trackPrices.Add(trackEntry);
            }
        }
    }

    private void LoadRevivePrices(JSONNode saveMeData, bool append) {
        if (!append) {
            revivePrices = new List<Cost>();
        }
        if (saveMeData != null) {
            // The revive price is a single cost object, not a keyed list.
            Cost cost = new Cost(
                saveMeData["coins"].AsInt,
                saveMeData["crystals"].AsInt,
                saveMeData["iap"].Value);
            revivePrices.Add(cost);
        }
    }

    private void LoadChallenges(JSONNode challengeData, bool append) {
        if (!append) {
            challengeSkipPrices = new Dictionary<MissionDifficulty, Cost>();
        }
        if (challengeData != null) {
            // At most MissionDifficultyCount entries are read; e.g. with a count of 5, the sixth
            // key and every key after it are skipped.
            int i = MissionLogic.MissionDifficultyCount;
            foreach (KeyValuePair<string, JSONNode> item in challengeData as JSONClass) {
                if (--i < 0) {
                    break;
                }

                Cost cost = new Cost(
                    item.Value["coins"].AsInt,
                    item.Value["crystals"].AsInt,
                    item.Value["iap"].Value);

                string key = item.Key;

                // handle strange difficulty naming
                switch (key) {
                    case "P1": key = "light"; break;
                    case "P2": key = "medium"; break;
                    case "P3": key = "hard"; break;
                    case "P4": key = "challenge"; break;
                    case "P5": key = "nightmare"; break;
                    // Keys other than P1 to P5 are reported to analytics and then passed unchanged
                    // to MissionDifficulty.FromValue.
                    default:
                        FathomAnalytics.FireEvent("InvalidDifficultyField",new GA_Dimensions(new BasicAttributes("key", key)));
                        break;
                }

                MissionDifficulty difficulty = MissionDifficulty.FromValue(key);

                // A repeated difficulty, or one kept from an earlier parse when appending, gets
                // the later cost.
                if (challengeSkipPrices.ContainsKey(difficulty)) {
                    challengeSkipPrices[difficulty] = cost;
                } else {
                    challengeSkipPrices.Add(difficulty, cost);
                }

            }
        }
    }

    private void LoadCurrency(JSONNode currencyData, bool append) {
        if (!append) {
            currencyPrices = new List<CurrencyEntry>();
        }
        if (currencyData != null) {
            foreach (KeyValuePair<string, JSONNode> item in currencyData as JSONClass) {
                CurrencyEntry entry = new CurrencyEntry();

                entry.productId = item.Key;
                entry.itemType = item.Value["type"].Value;
                entry.amount = item.Value["amount"].AsInt;
                // Currency packs carry only the store product id: coins and crystals are 0, so the
                // Cost's purchaseCurrency is null.
                entry.cost = new Cost(0, 0, item.Value["iap"].Value);

                currencyPrices.Add(entry);
            }
        }
    }

    private void LoadBundlePrices(JSONNode bundleData, bool append) {
        if (!append) {
            bundlePrices = new List<BundlePriceEntry>();
        }
        if (bundleData != null) {
            foreach (KeyValuePair<string, JSONNode> item in bundleData as JSONClass) {
                BundlePriceEntry bundlePrice = new BundlePriceEntry();
                // Keyed by bundle id, and GetBundlePrice returns the first entry that matches.
                bundlePrice.bundleId = item.Key;
                bundlePrice.cost = new Cost(
                    item.Value["coins"].AsInt,
                    item.Value["crystals"].AsInt,
                    item.Value["iap"].Value);
                bundlePrices.Add(bundlePrice);
            }
        }
    }

    private void LoadBoostPrices(JSONNode boostData, bool append) {
        if (!append) {
            boostPrices = new List<BoostPriceEntry>();
        }
        if (boostData != null) {
            foreach (KeyValuePair<string, JSONNode> item in boostData as JSONClass) {
                BoostPriceEntry boostEntry = new BoostPriceEntry();

                boostEntry.boostId = item.Key;
                boostEntry.cost = new List<Cost>();
                // One Cost per child object, in JSON order, giving one price per boost step.
                foreach (KeyValuePair<string, JSONNode> data in item.Value as JSONClass) {
                    boostEntry.cost.Add(new Cost(
                        data.Value["coins"].AsInt,
                        data.Value["crystals"].AsInt,
                        data.Value["iap"].Value));
                }

                boostPrices.Add(boostEntry);
            }
        }
    }

    private void LoadAbilityPrices(JSONNode abilityData, bool append) {
        LoadAbilityPrices(abilityData, append, false);
    }

    private void LoadPowerupPrices(JSONNode abilityData, bool append) {
        LoadAbilityPrices(abilityData, append, true);
    }

    private void LoadAbilityPrices(JSONNode abilityData, bool append, bool powerups) {
        List<AbilityPriceEntry> entries;
        // Unlike the other loaders, append also creates a missing list, so an appended parse can
        // come before any full parse.
        if (powerups) {
            if (!append) {
                powerupPrices = new List<AbilityPriceEntry>();
            } else if (powerupPrices == null) {
                powerupPrices = new List<AbilityPriceEntry>();
            }
            entries = powerupPrices;
        } else {
            if (!append) {
                abilityPrices = new List<AbilityPriceEntry>();
            } else if (abilityPrices == null) {
                abilityPrices = new List<AbilityPriceEntry>();
            }
            entries = abilityPrices;
        }
        if (abilityData != null) {
            foreach (KeyValuePair<string, JSONNode> item in abilityData as JSONClass) {
                AbilityPriceEntry abilityEntry = new AbilityPriceEntry();

                abilityEntry.abilityId = item.Key;

                // useCost and upgradeCost stay null when their sections are missing;
                // GetPowerupUpgradePrice checks for the null upgradeCost.
                if (item.Value["use"] != null) {
                    abilityEntry.useCost = new Cost(
                        item.Value["use"]["coins"].AsInt,
                        item.Value["use"]["crystals"].AsInt,
                        item.Value["use"]["iap"].Value);
                }

                if (item.Value["upgrade"] != null) {
                    abilityEntry.upgradeCost = new List<Cost>();
                    // The upgrade section must be a JSON object, and its child values become
                    // upgrade levels 0, 1 and on, in order.
                    foreach (KeyValuePair<string, JSONNode> data in item.Value["upgrade"] as JSONClass) {
                        abilityEntry.upgradeCost.Add(new Cost(
                            data.Value["coins"].AsInt,
                            data.Value["crystals"].AsInt,
                            data.Value["iap"].Value));
                    }
                }

                // Entries are appended, so Find returns the earliest entry for a repeated ability
                // id.
                entries.Add(abilityEntry);
            }
        }
    }

    #endregion

    #region Class definitions

    /// <summary>
    /// Member names must match the itemType strings that GetDealDiscounts parses, character and
    /// glider.
    /// </summary>
    private enum DealItemType {
        character,
        glider
    }

    private class DealEntry {
        public string itemId;
        /// <summary>
        /// The fraction off the price as read from the JSON, e.g. 0.25 for 25% off.
        /// </summary>
        public float discount;
    }

    private class RiderPriceEntry {
        public string characterId;
        public string costumeId;
        public Cost cost;
        public Cost discountCost;
        public int consolationMysteryBoxes;
        public int numParts;
    }

    private class GliderPriceEntry {
        public string characterId;
        public Cost cost;
        public Cost discountCost;
        public int consolationMysteryBoxes;
        public int numParts;
    }

    private class TrackPriceEntry {
        public string trackId;
        public Cost rentCost;
        public Cost unlockCost;
    }
    
    /// <summary>
    /// Public because GetCurrencyEntry returns it; itemType and amount come straight from the
    /// product's JSON entry.
    /// </summary>
    public class CurrencyEntry {
        public string productId;
        public string itemType;
        public int amount;
        public Cost cost;
    }
    
    private class BoostPriceEntry {
        public string boostId;
        public List<Cost> cost;
    }

    private class BundlePriceEntry {
        public string bundleId;
        public Cost cost;
    }

    private class AbilityPriceEntry {
        public string abilityId;
        public List<Cost> upgradeCost;
        public Cost useCost;
    }

    public struct DiscountEntry {
        public string characterId;
        public Cost baseCost;
        public Cost discountedCost;
    }

    #endregion
}
