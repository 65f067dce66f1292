/*
 * Holds one racer's per-run state: identity, coins, armor, attack charges, purchased extras,
 * upgrade levels and up to four ability slots. Awake sizes the upgrade arrays from the enum
 * counts, Init reseeds them along with the stats from a RacerInit, and Reset or Revive clear run
 * values between attempts. Each frame Update copies the distance from the sibling TrackGlidewing
 * and moves the milestone marker forward. Abilities are added as components on this object from
 * slot indices stored in PlayerPrefs, and Revive removes them before building them again.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using App42Wrapper;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.gaming;
using com.shephertz.app42.paas.sdk.csharp.user;

using EVVEREL.Platform;
using PowerUpType = PowerUpManager.PowerUpType;
using RacerAbility = ClassAbility;

public class RacerInfo : BaseMonoBehaviour, F_EventListener
{
    public const string RACER_ABILITIES_INITIALIZED = "RACER_ABILITIES_INITIALIZED";
    public const string RACER_ABILITIES_MODIFIED = "RACER_ABILITIES_MODIFIED";

    public const float MILESTONE_DISTANCE = 50;

    public string riderId;
    public string costume;
    public string gliderId;

    public static int MAX_UPGRADE_LEVELS = 20;
	public static int MAX_ABILITIES = 4;
    /// <summary>
    /// Holds MAX_ABILITIES entries once Awake has run; a slot holding None means no ability is
    /// built for it.
    /// </summary>
    public ClassAbility.AbilityTypes[] racerAbilitySlot;
    public ClassAbility.AbilityTypes[] prev_racerAbilitySlot; // used for the match making screen

    /// <summary>
    /// Indexed by the integer value of the matching enum and sized from its Num… count, so an index
    /// at or beyond that count is out of range.
    /// </summary>
    private int[] gliderUpgradesLevels;
    private int[] globalUpgradesLevels;
    private int[] powerUpUpgradesLevels;

    #region ability_stuff
    // ABILITIES
    private RacerAbilityContainer racerAbilityContainer;
	#endregion
	
    public CharacterGroup characterGroup;

    public int initialArmor;
    public int armorRemaining;
    
    public int DefenderArmor;
    public float DefenderArmorActivationTime;
    
    public int EarthArmor;
    public float EarthArmorActivationTime;
    
    public int initialCoins;
    public int collectedCoins;

    public float distanceTravelled;

    public int purchasedArmor;
    
    public int attacksRemaining;
    public int boostsRemaining;

    public bool purchasedSuperShield;
    public bool purchasedHeadStart;
    public bool purchasedCoinDoubler;
    public bool purchasedFreeRevive;

    /// <summary>
    /// The distance at which the next milestone is reached; it starts at MILESTONE_DISTANCE and
    /// grows in steps of that size.
    /// </summary>
    private float nextMilestoneDistance;
	private TrackGlidewing _lazyTrackGlidewing;

    public void SetGliderUpgradeLevel(GliderUpgrades upgradeType, int level)
    {
        SetGliderUpgradeLevel((int)upgradeType, level);
    }

    /// <summary>
    /// The level is stored first and then reported with the current glidewing's name, so the call
    /// from the enum overload passes the numeric index as text, for example "2" rather than the
    /// enum name.
    /// </summary>
    public void SetGliderUpgradeLevel(int upgradeType, int level)
    {
        gliderUpgradesLevels[upgradeType] = level;
        Update_GlideWingInterface.UpgradeGliderLevel(DataManager.instance.currentPlayer.playerGear.currentGlideWing.glidewingName.ToProper(),upgradeType.ToString(),level.ToString());

    }

    public void SetPowerUpUpgradeLevel(PowerUpType powerUpType, int level)
    {
        powerUpUpgradesLevels[(int)powerUpType] = level;
    }

    /// <summary>
    /// Adds to the stored level instead of replacing it: a level of 2 followed by adding 1 gives 3.
    /// </summary>
    public void AddPowerUpUpgradeLevel(PowerUpType powerUpType, int level)
    {
        powerUpUpgradesLevels[(int)powerUpType] += level;
    }

    protected override void Awake()
    {
        base.Awake();

        // Each array is sized from the count member at the end of its enum, so every real enum
        // value has one slot, starting at level 0.
        int globalUpgradesLength = (int)GlobalUpgrades.NumGlobalUpgradeTypes;
        globalUpgradesLevels = new int[globalUpgradesLength];

        int upgradesLength = (int)GliderUpgrades.NumGliderUpgrades;
        gliderUpgradesLevels = new int[upgradesLength];

        int powerUpsLength = (int)PowerUpType.NumPowerUps;
        powerUpUpgradesLevels = new int[powerUpsLength];

        // create the array so the racers can save their loadouts from match_making
        racerAbilitySlot = new ClassAbility.AbilityTypes[MAX_ABILITIES];

    }

    protected override void OnDestroy()
    {
        // Unregisters this object from the shared observer list so it gets no further events once
        // it is destroyed.
        ObserverList.instance.removeListener(this);
    }

    private void OnAddCoins(EventParamsInfo epi)
    {
        // The event value replaces collectedCoins but is added to initialCoins: with initialCoins
        // at 120 and a value of 5, collectedCoins becomes 5 and initialCoins 125.
        collectedCoins = (int)epi.value;
        initialCoins += collectedCoins;
    }

    private void DistanceEvent(EventParamsInfo epi)
    {
        Debug.Log("success!");
        Debug.Log(epi.value);
    }

   

    public void Reset()
    {
        collectedCoins = 0;
        distanceTravelled = 0;

        purchasedArmor = 0;
        purchasedSuperShield = false;
        purchasedHeadStart = false;
        purchasedCoinDoubler = false;
        // Attack charges, armor, the free revive and abilities are left as they are; only coins,
        // distance, purchased extras and the milestone go back to their start values.
        nextMilestoneDistance = MILESTONE_DISTANCE;
    }

    public void Revive()
    {
        // This handles the revive powerup.
        distanceTravelled = 0;
        armorRemaining = 0;
        attacksRemaining = 0;
        purchasedArmor = 0;
        purchasedSuperShield = false;
        purchasedHeadStart = false;
        purchasedCoinDoubler = false;
        purchasedFreeRevive = false;

        // need to reset the abilities
        ResetRacerAbilities();

        nextMilestoneDistance = MILESTONE_DISTANCE;
		// Rebuilds the slots from PlayerPrefs, finding PlayerInfo through the sibling
		// TrackGlidewing's children.
		UpdateRacerAbilities ();
    }

    public void Init(RacerInit racerInit, int initialCoins, int collectedCoins )
    {
        riderId = racerInit.riderId;
        costume = racerInit.costume;
        gliderId = racerInit.gliderId;

        // Folds the coins already collected into the starting total and clears the per-run count:
        // 100 and 20 give initialCoins 120 with collectedCoins 0.
        this.initialCoins = initialCoins + collectedCoins;
        this.collectedCoins = 0;

        initialArmor = racerInit.stats[(int)SkillType.Armor];
        armorRemaining = racerInit.stats[(int)SkillType.Armor];
        
        // The single Armor stat seeds the plain, Defender and Earth armor values alike, and both
        // activation times start at zero.
        DefenderArmor = racerInit.stats[(int)SkillType.Armor];
        DefenderArmorActivationTime = 0.0f;
        
        EarthArmor = racerInit.stats[(int)SkillType.Armor];
        EarthArmorActivationTime = 0.0f;
        
        purchasedArmor = 0;
        attacksRemaining = racerInit.stats[(int)SkillType.AttackCharge];

        // Replaces the upgrade arrays with fresh zeroed ones, so every upgrade level set before
        // Init is lost.
        gliderUpgradesLevels = new int[(int)GliderUpgrades.NumGliderUpgrades];
        globalUpgradesLevels = new int[(int)GlobalUpgrades.NumGlobalUpgradeTypes];
        powerUpUpgradesLevels = new int[(int)PowerUpType.NumPowerUps];

        // Distance milestones
        distanceTravelled = 0;
        nextMilestoneDistance = MILESTONE_DISTANCE;
    }

    private void UpdateRacerAbilities()
    {
        PlayerInfo player_info = gameObject.GetComponent<TrackGlidewing>().GetComponentInChildren<PlayerInfo>();

        UpdateRacerAbilities(player_info);
    }

    public void UpdateRacerAbilities(PlayerInfo player_info)
    {
        Debug.Log("CREATING RACER ABILITIES IN RACER_INFO");
        
        if (racerAbilityContainer == null)
        {
            racerAbilityContainer = new RacerAbilityContainer();
        }

        for (int i = 0; i < MAX_ABILITIES; i++)
        {
            // Before a slot is overwritten, the ability it held is looked up in the container by
            // type; if one is found it is turned off with Remove and then destroyed.
            if (racerAbilitySlot[i] != ClassAbility.AbilityTypes.None)
            {
                // remove the old ability
                ClassAbility temp = racerAbilityContainer.GetAbility(racerAbilitySlot[i]);
                
                if (temp != null)
                {
                    // turn it off
                    temp.Remove();
                    Destroy(racerAbilityContainer.GetAbility(racerAbilitySlot[i]));
                }
            }

            // Create whatever ability we selected
            racerAbilitySlot[i] = (ClassAbility.AbilityTypes)PlayerPrefs.GetInt("RacerAbilityIndex" + i.ToString());

            if(racerAbilitySlot[i] != ClassAbility.AbilityTypes.None)
            {
                // The new ability is added as a component on this game object, given the
                // PlayerInfo and then initialized.
                ClassAbility temp = gameObject.AddComponent(ClassAbility.GetAbilityType(racerAbilitySlot[i])) as ClassAbility;
                temp._PlayerInfo = player_info;
				temp.Initialize();
            }
        }
    }  

    public void ResetRacerAbilities()
    {

        // Does nothing when no container exists or it reports no abilities; otherwise every
        // non-None slot is looked up, removed and destroyed.
        if (racerAbilityContainer != null && racerAbilityContainer.GetNumAbilities() != 0)
        {
            for(int i = 0; i < MAX_ABILITIES; i++)
            {
                if (racerAbilitySlot[i] != ClassAbility.AbilityTypes.None)
                {
                    racerAbilityContainer.GetAbility(racerAbilitySlot[i]).Remove();
                    Destroy(racerAbilityContainer.GetAbility(racerAbilitySlot[i]));
                }
            }
        }
    }
	
	public void InitAbilities(GameObject parent)
	{
            // initialize the racer ablities for the racer
            // Get the current player
            Player player = DataManager.instance.currentPlayer;

            //add components
            foreach (string ability in player.ActiveAbilities) {
                parent.AddComponent (ability); 
                RacerAbility temp = parent.GetComponent (ability) as RacerAbility;
				temp._PlayerInfo = player._PlayerInfo;
            }
 
            //initialize
            foreach (string ability in player.ActiveAbilities) {
                RacerAbility temp = parent.GetComponent (ability) as RacerAbility;
				temp.Initialize ();
            }
	}

    // Use this for initialization
    IEnumerator Start()
    {
        // Wait until the track glidewing is available
        while (_lazyTrackGlidewing == null){
            yield return new WaitForEndOfFrame();
            _lazyTrackGlidewing = gameObject.GetComponent<TrackGlidewing> ();    
        }
        // Wait until player info has been initialized
        while (_lazyTrackGlidewing.playerInfo == null)
        { 
            yield return new WaitForEndOfFrame();
        }
    }

    // Update is called once per frame
    protected void Update()
    {
        // Distance milestones
        {
            // Instead of keeping track of distance travelled ourself, let's just get it from TrackGlidewing
            // The previous method had a few bugs where the progress bar was a few metres off. 
            TrackGlidewing trackWing = gameObject.GetComponent<TrackGlidewing>();

            if (trackWing != null)
            {
                distanceTravelled = trackWing.Distance;

                // The marker moves forward by at most one step per frame: if the distance jumps
                // from 40 to 120, the marker goes from 50 to 100 in that frame and to 150 in the
                // next.
                if (distanceTravelled >= nextMilestoneDistance)
                {
                    nextMilestoneDistance += MILESTONE_DISTANCE;
                }
            }
        }
    }
}
