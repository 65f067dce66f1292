using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Reward
{
    public string rewardId;

    /// <summary>
    /// One entry of a reward; value and parameter are strings, with typed setters below.
    /// </summary>
    public class Item
    {
        public RewardType type;
        public string value;
        public string parameter;
        public string title;
        public string desc;
        public string iconId;

        public Item() { }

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
    public List<Item> items;
	
    public Reward(Reward other)
    {}

    public Reward()
    {}
	
    public Item FirstItem{ set{} }

    public void CopyItemsFrom(Reward other)
    {}
}
