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
    /// The first incomplete call creates the response. The completing call notifies it and then
    /// clears it. A completion with no pending response is dropped.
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
		/// <summary>
		/// Values count up from 0. None is -1, so it sits outside the valid range.
		/// </summary>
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
        /// <summary>
        /// Count of box types, so it must stay last.
        /// </summary>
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
