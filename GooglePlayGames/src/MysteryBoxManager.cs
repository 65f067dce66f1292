/*
 * Loads mystery box contents once from a JSON resource and draws items from them. Start fills a
 * map from box type to item list, between SetLoadResponse calls that open and then close a pending
 * LoadResponse. GetMysteryBox needs that map, which is null before Start. Every box type and
 * reward name in the asset must match an enum name, or Enum.Parse throws and completion is never
 * reported.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

//This class handles retrieving mystery box data from the server
public class MysteryBoxManager : ILoadable
{
    private const string MYSTERYBOX_ASSETNAME = "mysterybox";
    private LoadResponse loadResponse;

    private Dictionary<MysteryBoxType, List<MysteryBoxItem>> mysteryBoxItems;

    static MysteryBoxManager instance = null;

    /// <summary>
    /// Reads the items of each box type from the mystery box asset, an object keyed by box type
    /// whose values list the items, then answers GameManager.
    /// </summary>
    public void Start()
    {
        SetLoadResponse(false);

        mysteryBoxItems = new Dictionary<MysteryBoxType, List<MysteryBoxItem>>();
        JSONNode data = JSON.Parse(Resources.Load<TextAsset>(MYSTERYBOX_ASSETNAME).text);
        foreach (KeyValuePair<string, JSONNode> box in data.AsObject.linqAll)
        {
            List<MysteryBoxItem> items = new List<MysteryBoxItem>();
            foreach (JSONNode node in box.Value.AsArray.linqList)
            {
                MysteryBoxItem item = new MysteryBoxItem();
                item.itemName = node["itemName"];
                item.reward = (RewardType)System.Enum.Parse(typeof(RewardType), node["reward"]);
                item.param = node["param"];
                item.amount = node["amount"].AsInt;
                item.weight = node["weight"].AsFloat;
                item.costume = node["costume"];
                items.Add(item);
            }
            // A box type listed twice in the asset keeps only its last list.
            mysteryBoxItems[(MysteryBoxType)System.Enum.Parse(typeof(MysteryBoxType), box.Key)] = items;
        }

        SetLoadResponse(true, true, GetType().Name + ": " + MYSTERYBOX_ASSETNAME);
    }

    /// <summary>
    /// Opens a box of this type: one of its items, picked at random by weight.
    /// </summary>
    public MysteryBoxItem GetMysteryBox(MysteryBoxType type)
    {
        // Throws KeyNotFoundException when the asset listed no items under this type.
        List<MysteryBoxItem> items = mysteryBoxItems[type];
        float totalWeight = 0f;
        foreach (MysteryBoxItem item in items)
        {
            totalWeight += item.weight;
        }

        // Example: weights 1 and 3 give a total of 4. A pick of 2.5 becomes 1.5 after the first
        // item and -1.5 after the second, so the second item is chosen; over many picks it comes
        // three times as often as the first.
        float pick = Random.Range(0f, totalWeight);
        foreach (MysteryBoxItem item in items)
        {
            pick -= item.weight;
            if (pick < 0f)
            {
                return item;
            }
        }
        // Reached when the pick equals the total, which the float Random.Range can return, or when
        // every weight is zero; the last item is given then. An empty item list throws here.
        return items[items.Count - 1];
    }

    /// <summary>
    /// Opens a LoadResponse on the first not-complete call, passes each call on to it and drops it
    /// once complete; a completion with nothing pending does nothing.
    /// </summary>
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        if (!loadComplete && loadResponse == null)
        {
            loadResponse = new LoadResponse();
        }

        if (loadResponse != null)
        {
            loadResponse.NotifyOfCompletion(loadComplete, success, message);
        }

        if (loadComplete)
        {
            loadResponse = null;
        }
    }

    public enum RewardType
    {
        None = -1,
		Coins,  // 0
		LifeCrystals,
        GliderPart,
        RiderPart,
		Costume,
		Ability,
        Glider,
		Energy
    }

    public enum MysteryBoxType
    {
        Common = 0,
        Super,
        NumTypes
    }

    //Data structures
    public class MysteryBoxItem
    {
        public string itemName;
        public RewardType reward;
        public string param;
        public int amount;
        public float weight;
        public string costume;
    }
}
