using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Reward
{
    public enum RewardType
    {
        rentals,
        LEVEL02_COSTUME,
        CRYSTALS,
        COINS
    }

    public string rewardId;

    /// <summary>
    /// What the reward is, with the icon and text it is shown with; data holds a rental's character
    /// id and type.
    /// </summary>
    public RewardType type;
    public string icon;
    public string description;
    public string[] data;

    /// <summary>
    /// One entry of a reward; value and parameter are strings, with typed setters below.
    /// </summary>
    public class Item
    {
        public enum ItemType
        {
            Coin,
            Character,
            Token,
            MysteryBox
        }

        public ItemType type;
        public string value;
        public string parameter;
        public string title;
        public string desc;
        public string iconId;

        public Item() { }

        /// <summary>
        /// The same parts under the names the reward windows read: the kind, the count held in
        /// value, the reward id held in parameter and the sprite held in iconId.
        /// </summary>
        public ItemType RewardType
        {
            get { return type; }
        }

        public int ItemCount
        {
            get { return int.Parse(value); }
        }

        public string RewardID
        {
            get { return parameter; }
        }

        public string SpriteFilename
        {
            get { return iconId; }
        }

        public Item(Item other)
        {
            type = other.type;
            value = other.value;
            parameter = other.parameter;
            title = other.title;
            desc = other.desc;
            iconId = other.iconId;
        }

        public float FloatValue { set{ this.value = value.ToString(System.Globalization.CultureInfo.InvariantCulture); } }
        public int IntValue { set{ this.value = value.ToString(); } }
		
        public float FloatParameter{ set{ parameter = value.ToString(System.Globalization.CultureInfo.InvariantCulture); } }
        public int IntParameter{ set{ parameter = value.ToString(); } }
    };

    /// <summary>
    /// A single reward can hold several items.
    /// </summary>
    public List<Item> rewardItems;
	
    public Reward(Reward other)
    {
        rewardId = other.rewardId;
        type = other.type;
        icon = other.icon;
        description = other.description;
        data = other.data;
        CopyItemsFrom(other);
    }

    public Reward()
    {
        rewardItems = new List<Item>();
    }
	
    /// <summary>
    /// Sets the reward's first item, adding it to a reward that has none.
    /// </summary>
    public Item FirstItem{ set{
        if (rewardItems.Count == 0)
            rewardItems.Add(value);
        else
            rewardItems[0] = value;
    } }

    /// <summary>
    /// Takes copies of the other reward's items in place of its own.
    /// </summary>
    public void CopyItemsFrom(Reward other)
    {
        rewardItems = new List<Item>();
        foreach (Item item in other.rewardItems)
        {
            rewardItems.Add(new Item(item));
        }
    }
}
