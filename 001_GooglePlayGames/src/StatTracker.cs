using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class StatTracker : SingletonManager<StatTracker>, F_EventListener
{	
	#region Dispatches
	public const string STATCHANGED_EVENT = "statChanged";
    #endregion

    public enum SocialMedia { Twitter, Facebook, Everyplay };
    /// <summary>
    /// Count of SocialMedia values, three as declared. It is a readonly instance field, so it is
    /// computed for each object that is constructed.
    /// </summary>
    public readonly int SOCIAL_MEDIA_COUNT = EnumExtension<SocialMedia>.instance.getLength();
	/// <summary>
	/// Player levels start at 1, not 0.
	/// </summary>
	public const int			MIN_PLAYER_LEVEL				= 1;
	public const string			STATS_ASSET						= "statdata";
	/// <summary>
	/// Measured in seconds: 0.5 allows at most two distance-travelled events per second.
	/// </summary>
	private const float 		DISTANCE_TRAVELLED_EVENT_COOLDOWN_TIME = 0.5f;

	#region Data_Model
	private bool												initialized = false;
	private List<int>											levelXpValues;
	private List<MissionReward>									levelUpAwards;
	private MissionReward										highScoreAward;
	private List<int>											socialMediaCoinRewards;
	
	private List<MissionSetData>								generalMissionSets;	
	private Dictionary<int, List<MissionData>>					endlessRunnerMissions;	//By requiredCharacter level
	private List<StoryData>										storyMissionSets;
	private List<AchievementData>								achievements;
	private List<MissionData>									dailyChallenges;
	private List<int> 											dailyChallengeRaceDifficulties;
	private List<TutorialMissionData>							tutorialFauxMissions;
	#endregion
	
 	//General mission look up table
	private Dictionary<string, MissionData> generalMissionLookup;	//zoneID, mission data
 
 	//Event Powerups or events holder
	private bool scoreDoublerActive = false;

	//Weapon lengths
	private Dictionary<string, float> weaponActivationTimes;

	//Events
	private float timeAtLastStumble;
	
	//Event: Distance travelled - check to send event only every 1/2 second
	private float distanceTravelledEventCooldown;

	#region Lifecycle
	
	//To refer this to singleton instance, we need to use StatTracker.instance. Should not refert to it via new(), coz it will be cleard upon scene transition
	public StatTracker() 
	{
	}
	
	public void Init() 
	{
	}
	
	public void TestGeneralMissions()
	{
	}
	
	protected override void Start()
	{
	}
	#endregion
	
	#region Load_Data
	private void LoadXp(JSONNode root)
	{
		// A fresh list on every load, so values from an earlier load are replaced, not appended
		// to.
		levelXpValues = new List<int>();
		
		// Entries keep their order from xpPerLevel, so a list index matches the entry's position
		// in the data.
		foreach(JSONNode n in root["xpPerLevel"]) 
		{
			// SimpleJSON's AsInt gives 0 for an entry that isn't a valid integer.
			levelXpValues.Add(n.AsInt);
		}
	}
    
    private void LoadLevelUpAwards(JSONNode root)
    {
    }
    
    private void LoadLevelRiderDiscounts(JSONNode root)
    {
    }
    
    private void LoadLevelGliderDiscounts(JSONNode root)
    {
    }
	
	private void LoadSocialMediaRewards(JSONNode root)
	{
	}

	private void LoadStatsData(JSONNode root)
	{
		ProfileManager pm = ProfileManager.instance;
	}
	
	private void LoadGeneralMissionData(JSONNode root)
	{
	}
	
	private void LoadEndlessRunnerSettings(JSONNode root)
	{
	}
	
	private void LoadStoryDialog(JSONNode root)
	{
	}
	
	private void LoadRewards(JSONNode root)
	{
	}
	
	private void LoadEndlessRunnerMissionData(JSONNode root) 
	{
	}

	private void LoadTutorialMissionData(JSONNode root) 
	{
	}

	private void LoadAchievementData(JSONNode root) 
	{
	}
	
	private void LoadDailyChallengesData(JSONNode root)
	{
	}

	private void LoadDailyRaces(JSONNode root)
	{
	}

	public void LoadDailyRewards(JSONNode root)
	{
	}

	#endregion
	
	#region Mission_Event_Featurs
	
	private void IncrementStatIfPlayer(GameObject gameObject, string stat, float amount, string statParameter)
	{
	}
	
	private void SetStat(string stat, float newAmount, string statParameter)
	{
		PersistentDataManager.SetStat(stat, newAmount);
		F_Event.DispatchEvent(STATCHANGED_EVENT, new EventParamsInfo(newAmount, statParameter).Add(EventParamsInfo.PARAM_STAT, stat));
	}
	
	private void SetStatIfHigher(string stat, float newAmount, string statParameter)
	{
	}
	
	private void OnGameStart(EventParamsInfo epi)
	{
	}
	
	/// <summary>
	/// An event-handler overload of the parameterless ResetSingleRunMissions below.
	/// </summary>
	private void ResetSingleRunMissions(EventParamsInfo epi)
	{
	}
	
	private void ResetSingleRunMissions()
	{
	}
	
	private void ResetDamageMissions()
	{
	}
	
	private void OnGameEnd(EventParamsInfo epi)
	{
	}
	
	private void OnGamePaused(EventParamsInfo epi)
	{
	}
	
	public void UpdateStumbleTimer()
	{
	}
	
	private void OnObstacleJumped(EventParamsInfo epi)
	{
	}
	
	private void OnObstacleThrown(EventParamsInfo epi)
	{
	}
	
	private void OnDamage(EventParamsInfo epi)
	{
	}
	
	private void OnStumble(EventParamsInfo epi)
	{
	}
	
	private void OnPageVisit(EventParamsInfo epi)
	{
	}
	
	private void OnDuckedObstacle(EventParamsInfo epi)
	{
	}

	private void OnDailyRaceWon(EventParamsInfo epi)
	{
	}

	///Get broadcasted after player wins a PVP race	
	private void OnPvpRaceFinished(EventParamsInfo epi)
	{
	}
	
	private void OnRaceWon(EventParamsInfo epi)
	{
	}

	private void OnDistanceTraveledNoCoins(EventParamsInfo epi)
	{
	}
	private void OnCoinCollected(EventParamsInfo epi)
	{
	}
	
	private void OnLifeCrystalCollected(EventParamsInfo epi)
	{
	}

	private void OnLifeCrystalUsed(EventParamsInfo epi)
	{
	}
	
	private void OnItemCollected(EventParamsInfo epi)
	{
	}
	
	private void OnStoryCollectableCollected(EventParamsInfo epi)
	{	
    }
	
	private void OnDistanceTraveled(EventParamsInfo epi)
	{
	}
	
	private void OnKilled(EventParamsInfo epi)
	{
	}
	
	private void OnCharacterPurchased(EventParamsInfo epi)
	{
	}
	
	private void OnBoostUsed(EventParamsInfo epi)
	{
	}
	
	private void OnBoostEnded(EventParamsInfo epi)
	{
	}

	private void OnBolaUsed(EventParamsInfo epi)
	{
	}
    
    private void OnWindCrystalUsed(EventParamsInfo epi)
    {
    }
    
    private void OnCoinSplitterUsed(EventParamsInfo epi)
    {
    }
	
	private void OnDefenderUsed(EventParamsInfo epi)
	{
	}
	
	private void OnMagnetUsed(EventParamsInfo epi)
	{
	}
	
	private void OnMissileUsed(EventParamsInfo epi)
	{
	}
	
	private void OnPointDoublerUsed(EventParamsInfo epi)
	{
	}
    
    private void OnSpecificPowerupUsed(GameObject gameObject, string powerupType)
    {
    }
	
	private void OnSpecificAbilityUsed(GameObject gameObject, string abilityType)
	{
	}
	
	private void OnStoryMissionComplete(EventParamsInfo epi)
	{
	}
	
	private void OnConnectedToFacebook(EventParamsInfo epi)
	{
	}

	private void OnAttackerSuccess(EventParamsInfo epi)
	{
	}
	
	private void OnDefenderSuccess(EventParamsInfo epi)
	{
	}
	
	private void OnLevelEnd(EventParamsInfo epi)
	{
	}

	private void OnBossDeath(EventParamsInfo epi)
	{
	}
	
	private void OnWeaponActivated(EventParamsInfo epi)
	{
	}
	
	private void OnWeaponDeactivated(EventParamsInfo epi)
	{
	}
	
	private void OnNearMiss(EventParamsInfo epi)
	{
	}
	
	private void OnChallengeComplete(EventParamsInfo epi)
	{
	}
	

	private void OnScoreIncrement(EventParamsInfo epi)
	{
	}
	
	private void OnSaveSpent(EventParamsInfo epi)
	{
	}
	
	private void OnSaveAdWatched(EventParamsInfo epi)
	{
	}

	private void OnDestroyObstacle(EventParamsInfo epi)
	{
	}

	private void OnRiderStunned(EventParamsInfo epi)
	{
	}

	private void OnRaceStart(EventParamsInfo epi)
	{
	}
    
    private void OnRaceEnd(EventParamsInfo epi)
    {
    }

	private void OnPlatformEnter(EventParamsInfo epi)
	{
	}
	
	private void OnPlatformTravelMeter(EventParamsInfo epi)
	{
	}

	private void OnHitObstacle(EventParamsInfo epi)
	{
	}

	private void OnHitObstacleAny(EventParamsInfo epi)
	{
	}

	private void OnPlayerEnteredHeroTile(EventParamsInfo epi)
	{
	}

	private void OnPlayerUsedBoostPad(EventParamsInfo epi)
	{
	}

	private void ScreenActivated(EventParamsInfo epi)
	{
	}
	private void ScreenDismissed(EventParamsInfo epi)
	{
	}
	
	private void GeneralEvent(EventParamsInfo epi) 
	{
	}
	
	private void MapNodeUnlocked(EventParamsInfo epi)
	{
	}
	
	private void OnCharacterUpgraded(EventParamsInfo epi)
	{
	}
	
    private void RaceStartEvent(EventParamsInfo epi)
    {
    }

	public void OnAttackFillerUsed(EventParamsInfo epi)
	{
	}

	public void OnBoostFillerUsed(EventParamsInfo epi)
	{
	}

	public void OnJump(EventParamsInfo epi)
	{
	}

	//double tap use duck action
	public void OnDuck(EventParamsInfo epi)
	{
	}

	//swipe use lane action
	public void OnChangeLanes(EventParamsInfo epi)
	{
	}

	#endregion
	#region Score_Multiplier_Track
	//Toggle mode based upon score up event
	protected void OnScoreDoublerActive(EventParamsInfo epi)
	{	
	}
	
	protected void OnScoreDoublerDeactive(EventParamsInfo epi)
	{
	}
	#endregion
	
	#region Events 
	protected void OnMysteryBoxCollectedInGame(EventParamsInfo epi)
	{
	}
	#endregion
	
	#region Event_Challenges
	
	protected void OnParticipatedInEvent(EventParamsInfo epi)
	{
	}
	
	protected void OnChallengeSetComplete(EventParamsInfo epi)
	{
	}
	
	protected void OnEventChallengeSetComplete(EventParamsInfo epi)
	{
	}
	#endregion
}
