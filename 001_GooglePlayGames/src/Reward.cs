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
        {}

        public float FloatValue { set{} }
        public int IntValue { set{} }
		
        public float FloatParameter{ set{} }
        public int IntParameter{ set{} }
    };

    /// <summary>
    /// A single reward can hold several items.
    /// </summary>
    public List<Item> rewardItems;
	
    public Reward(Reward other)
    {}

    public Reward()
    {}
	
    public Item FirstItem{ set{} }

    public void CopyItemsFrom(Reward other)
    {}
}
