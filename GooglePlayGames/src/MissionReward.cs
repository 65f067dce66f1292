using UnityEngine;
using SimpleJSON;

/// <summary>
/// What a mission or mission set gives: experience, coins, crystals, a rider, a glider part,
/// boxes, a score multiplier or energy.
/// </summary>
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

    // What a reward button shows: its type, amount, bonus, the name it is about and its text
    public RewardTypeIdentifier rewardType;
    public int quantity;
    public int bonus;
    public string paramString;
    public string displayText;

    public bool isCharacterUnlock
    {
        get { return unlockRider != NO_UNLOCK_RIDER; }
    }

    /// <summary>
    /// The rider this reward is about: the same key as unlockRider.
    /// </summary>
    public string character
    {
        get { return unlockRider; }
    }

    /// <summary>
    /// The glider this reward gives a part of: the same key as gliderPart.
    /// </summary>
    public string glider
    {
        get { return gliderPart; }
    }

    public MissionReward()
    {
    }

    public MissionReward(RewardTypeIdentifier rewardType, string displayText, int quantity)
    {
        this.rewardType = rewardType;
        this.displayText = displayText;
        this.quantity = quantity;
    }

    public MissionReward(MissionReward original)
    {
        exp = original.exp;
        rewardId = original.rewardId;
        coins = original.coins;
        lifeCrystals = original.lifeCrystals;
        unlockRider = original.unlockRider;
        maxRider = original.maxRider;
        gliderPart = original.gliderPart;
        mysteryBoxes = original.mysteryBoxes;
        superMysteryBoxes = original.superMysteryBoxes;
        scoreMultiplier = original.scoreMultiplier;
        energy = original.energy;
        energyFill = original.energyFill;
        rewardType = original.rewardType;
        quantity = original.quantity;
        bonus = original.bonus;
        paramString = original.paramString;
        displayText = original.displayText;
    }

    /// <summary>
    /// A copy of this reward under a new rewardId, so each button claims its own reward.
    /// </summary>
    public MissionReward CreateCopyWithNewId()
    {
        MissionReward copy = new MissionReward(this);
        copy.rewardId = System.Guid.NewGuid().ToString();
        return copy;
    }

    public MissionReward(JSONNode jsonData)
    {
        exp = jsonData[EXP].AsInt;
        rewardId = jsonData[REWARD_ID];
        coins = jsonData[COINS].AsInt;
        lifeCrystals = jsonData[LIFE_CRYSTALS].AsInt;
        if (jsonData[UNLOCK_RIDER] != null)
        {
            unlockRider = jsonData[UNLOCK_RIDER];
        }
        if (jsonData[MAX_RIDER] != null)
        {
            maxRider = jsonData[MAX_RIDER];
        }
        if (jsonData[GLIDER_PART] != null)
        {
            gliderPart = jsonData[GLIDER_PART];
        }
        mysteryBoxes = jsonData[MYSTERY_BOXES].AsInt;
        superMysteryBoxes = jsonData[SUPER_MYSTERY_BOXES].AsInt;
        scoreMultiplier = jsonData[SCORE_MULTIPLIER].AsFloat;
        energy = jsonData[ENERGY].AsInt;
        energyFill = jsonData[ENERGY_FILL].AsBool;

        // The button shows the first kind the reward gives, with its amount.
        if (coins > 0) { rewardType = RewardTypeIdentifier.COINS; quantity = coins; }
        else if (lifeCrystals > 0) { rewardType = RewardTypeIdentifier.LIFE_CRYSTALS; quantity = lifeCrystals; }
        else if (mysteryBoxes > 0) { rewardType = RewardTypeIdentifier.MYSTERY_BOX; quantity = mysteryBoxes; }
        else if (isCharacterUnlock) { rewardType = RewardTypeIdentifier.UNLOCK_CHARACTER; quantity = 1; paramString = unlockRider; }
        else if (gliderPart != NO_GLIDER_PART) { rewardType = RewardTypeIdentifier.GLIDER_PART; quantity = 1; paramString = gliderPart; }
        else if (energy > 0) { rewardType = RewardTypeIdentifier.ENERGY; quantity = energy; }
        else { rewardType = RewardTypeIdentifier.EXP; quantity = exp; }
    }
	
	/// <summary>
	/// Substitutes the Rewards already owned.
	/// </summary>
	public void SubstituteRewardsAlreadyOwned()
	{
		// A rider the player already owns is given as a mystery box instead.
		if (isCharacterUnlock && DashApplication.gameData.Riders.ContainsKey(unlockRider))
		{
			int index = DashApplication.gameData.Riders[unlockRider].characterId + DashApplication.gameData.Riders.Count;
			if (PlayerInfo.Instance.ownedCharactersArray[index] == PersistentDataManager.TRUE)
			{
				unlockRider = NO_UNLOCK_RIDER;
				mysteryBoxes++;
			}
		}
	}
}
