using UnityEngine;
using SimpleJSON;

public class MissionReward
{
    public const string	EXP					= "exp";
    public const string REWARD_ID			= "rewardId";
    
    public const string COINS				= "coins";
	/// <summary>
	/// A sprite id for the coin icon, separate from the COINS reward key.
	/// </summary>
	public const string coinIconId			= "icon_coin";

    public const string LIFE_CRYSTALS		= "crystals";
	public const string lifeCrystalId		= "icon_life_crystal";

    public const string UNLOCK_RIDER        = "unlock_rider"; //is the reward to unlock a rider
    /// <summary>
    /// An empty string means no rider is unlocked; unlockRider starts with this value.
    /// </summary>
    public const string NO_UNLOCK_RIDER     = "";

    public const string MAX_RIDER           = "max_rider";
    /// <summary>
    /// An empty string means no rider is maxed; maxRider starts with this value.
    /// </summary>
    public const string NO_MAX_RIDER        = "";
    
    public const string GLIDER_PART         = "glider_part";
    /// <summary>
    /// An empty string means no glider part; gliderPart starts with this value.
    /// </summary>
    public const string NO_GLIDER_PART      = "";
    
    public const string MYSTERY_BOXES		= "mystery_boxes";
	public const string SUPER_MYSTERY_BOXES	= "super_mystery_boxes";
    
    public const string SCORE_MULTIPLIER    = "score_multiplier";
    
    public const string ENERGY              = "energy";
	public const string ENERGY_FILL			= "energyFill";

    public int	exp;
    public string rewardId;
    public int	coins;
    public int	lifeCrystals;
    public string unlockRider = NO_UNLOCK_RIDER; //character we want unlocked
    public string maxRider = NO_MAX_RIDER;
    public string gliderPart = NO_GLIDER_PART;
    public int	mysteryBoxes;
    public int	superMysteryBoxes;
    /// <summary>
    /// A float, so fractional multipliers are possible; other numeric rewards are whole ints.
    /// </summary>
    public float scoreMultiplier;
    public int energy;

    // Reward of either none or all remaining amount for fill
	public bool	energyFill;    

    public MissionReward()
    {
    }

    public MissionReward(MissionReward original)
    {
    }

    public MissionReward(JSONNode jsonData)
    {
    }
	
	/// <summary>
	/// Substitutes the Rewards already owned.
	/// </summary>
	public void SubstituteRewardsAlreadyOwned()
	{
	}
}
