/*
 * Turns game events into named player stats that drive the mission managers. Init parses the stat
 * data asset once. It fills the mission, achievement, story, tutorial and daily lists the managers
 * read, and passes discounts, energy settings and daily rewards to their owners. It then
 * subscribes handlers to race, pickup, obstacle, ability and menu events. Each handler raises a
 * stat through IncrementStatIfPlayer, SetStat or SetStatIfHigher, which store it through
 * PersistentDataManager and dispatch STATCHANGED_EVENT; every MissionManager subclass listens for
 * that event and updates its progress. Damage and lost races also reset the missions marked to
 * restart, in the general, achievement and story managers alike.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class StatTracker : SingletonManager<StatTracker>, F_EventListener
{	
	#region Dispatches
	/// <summary>
	/// The event's value is the new amount, the stat name is added under
	/// EventParamsInfo.PARAM_STAT, and the stat parameter travels with them;
	/// MissionManager.OnStatChanged reads the event in that shape.
	/// </summary>
	public const string STATCHANGED_EVENT = "statChanged";
    #endregion

    /// <summary>
    /// The declared order matters. LoadSocialMediaRewards reads one reward for each member by its
    /// name, in this order, and GetSocialMediaCoinReward indexes that list by the member's value,
    /// so reordering members moves the rewards.
    /// </summary>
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
	/// <summary>
	/// Name of the TextAsset under Resources that Init parses as JSON.
	/// </summary>
	public const string			STATS_ASSET						= "statdata";
	/// <summary>
	/// Measured in seconds: 0.5 allows at most two distance-travelled events per second.
	/// </summary>
	private const float 		DISTANCE_TRAVELLED_EVENT_COOLDOWN_TIME = 0.5f;

	#region Data_Model
	/// <summary>
	/// Guards Init. The managers' GenerateMissions and this object's Start all call it, and only
	/// the first call parses and subscribes.
	/// </summary>
	private bool												initialized = false;
	private List<int>											levelXpValues;
	private List<MissionReward>									levelUpAwards;
	/// <summary>
	/// Paid by OnGameEnd each time a run beats the stored high score.
	/// </summary>
	private MissionReward										highScoreAward;
	/// <summary>
	/// One coin amount for each SocialMedia value, indexed by that value.
	/// </summary>
	private List<int>											socialMediaCoinRewards;
	
	/// <summary>
	/// Kept in data order. GeneralMissionManager opens the first set the player has not completed,
	/// so this order is the play order.
	/// </summary>
	private List<MissionSetData>								generalMissionSets;	
	/// <summary>
	/// Keys are the parsed integer keys of endlessRunnerMissions; GeneralMissionManager asks for
	/// the list of the player's level.
	/// </summary>
	private Dictionary<int, List<MissionData>>					endlessRunnerMissions;	//By requiredCharacter level
	/// <summary>
	/// Kept in data order; StoryMissionManager opens the first story whose reward is not yet
	/// finished.
	/// </summary>
	private List<StoryData>										storyMissionSets;
	private List<AchievementData>								achievements;
	/// <summary>
	/// GeneralMissionManager.ExpireChallenges removes these ids from the completed and claimed
	/// lists when a new day begins.
	/// </summary>
	private List<MissionData>									dailyChallenges;
	private List<int> 											dailyChallengeRaceDifficulties;
	/// <summary>
	/// Searched by GeneralMissionManager for prerequisites, dependent missions and the steps to
	/// open next.
	/// </summary>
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
		// Both dictionaries are created here rather than in Init, so the zone lookup filled during
		// loading and the power-up timers filled by handlers are ready from construction.
		weaponActivationTimes = new Dictionary<string, float>();
		generalMissionLookup = new Dictionary<string, MissionData>();
	}
	
	/// <summary>
	/// Reads the stat data once and starts listening to the race's events. The mission managers
	/// call it before they read the missions, so it may run before Start.
	/// </summary>
	public void Init() 
	{
		// Every call after the first returns here, so the data is parsed and the listeners
		// registered only once for each instance.
		if (initialized)
		{
			return;
		}
		initialized = true;

		// The as cast gives null when the asset is missing or is not a TextAsset, and reading text
		// then throws.
		JSONNode root = JSON.Parse((Resources.Load(STATS_ASSET) as TextAsset).text);
		LoadXp(root);
		LoadLevelUpAwards(root);
		// PriceCatalogue's rider discounts are cleared and refilled, so a reload replaces them
		// rather than adding to them.
		LoadLevelRiderDiscounts(root);
		LoadLevelGliderDiscounts(root);
		LoadSocialMediaRewards(root);
		LoadStatsData(root);
		// Must run before LoadEndlessRunnerSettings, which searches generalMissionSets to build
		// the zone lookup.
		LoadGeneralMissionData(root);
		LoadEndlessRunnerSettings(root);
		LoadStoryDialog(root);
		LoadRewards(root);
		LoadEndlessRunnerMissionData(root);
		LoadTutorialMissionData(root);
		LoadAchievementData(root);
		LoadDailyChallengesData(root);
		LoadDailyRaces(root);
		// Calls into DailyChallengeManager.Instance, so that manager's instance must exist by now.
		LoadDailyRewards(root);

		// The run
		F_Event.RegisterEventListener(F_Event.LEVEL_START, this, OnGameStart);
		F_Event.RegisterEventListener(GameManager.RACE_END, this, OnGameEnd);
		F_Event.RegisterEventListener(F_Event.LEVEL_END, this, OnLevelEnd);
		// A lost race resets the single-run missions of all three managers, through the overload
		// that takes the event's params.
		F_Event.RegisterEventListener(GameManager.PLAYER_LOSE_RACE, this, ResetSingleRunMissions);
		F_Event.RegisterEventListener(PlayFlowManager.PAUSE_GAME, this, OnGamePaused);
		F_Event.RegisterEventListener(GameManager.RACE_START, this, OnRaceStart);
		F_Event.RegisterEventListener(RacingGameManager.START_RACE, this, RaceStartEvent);
		F_Event.RegisterEventListener(RacingGameManager.END_RACE, this, OnRaceEnd);
		// The finish-line event DailyChallengeManager also listens for; here it only counts races
		// won.
		F_Event.RegisterEventListener(HighScore_FinishLine.FINISH_LINE_EVENT, this, OnRaceWon);
		F_Event.RegisterEventListener(DailyChallengeManager.COMPLETED_DAILY_CHALLENGE, this, OnDailyRaceWon);
		F_Event.RegisterEventListener(ScoreManager.DISTANCE_TRAVELED, this, OnDistanceTraveled);
		// One event, two handlers. One adds to the total distance; the other adds to the distance
		// since the last coin, which OnCoinCollected sets back to 0.
		F_Event.RegisterEventListener(ScoreManager.DISTANCE_TRAVELED, this, OnDistanceTraveledNoCoins);
		F_Event.RegisterEventListener(ScoreManager.SCORING_EVENT, this, OnScoreIncrement);
		F_Event.RegisterEventListener(ScoreManager.SAVEME_SPENT, this, OnSaveSpent);
		F_Event.RegisterEventListener(ScoreManager.SAVEME_ADWATCHED, this, OnSaveAdWatched);
		F_Event.RegisterEventListener(GameOverPanel.PLAYER_DIED, this, OnKilled);
		F_Event.RegisterEventListener(BossAI.BOSS_DEAD, this, OnBossDeath);

		// Pickups
		F_Event.RegisterEventListener(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY, this, OnCoinCollected);
		F_Event.RegisterEventListener(Collectible.LIFE_CRYSTAL_COLLECTED_IN_GAMEPLAY, this, OnLifeCrystalCollected);
		F_Event.RegisterEventListener(Collectible.LIFE_CRYSTAL_USED, this, OnLifeCrystalUsed);
		F_Event.RegisterEventListener(ScoreManager.POWERUP_COLLECTED, this, OnItemCollected);
		// These pickups share OnItemCollected, which passes the event type as the stat parameter
		// so a mission can ask for one kind.
		F_Event.RegisterEventListener(Collectible.WIND_CRYSTAL_COLLECTED, this, OnItemCollected);
		F_Event.RegisterEventListener(Collectible.MISSILE_POWERUP_COLLECTED, this, OnItemCollected);
		F_Event.RegisterEventListener(Collectible.BOLA_POWERUP_COLLECTED, this, OnItemCollected);
		F_Event.RegisterEventListener(Collectible.DEFENDER_POWERUP_COLLECTED, this, OnItemCollected);
		F_Event.RegisterEventListener(TutorialManager.STORY_PICKUP_COLLECT, this, OnStoryCollectableCollected);

		// Obstacles
		F_Event.RegisterEventListener(ThrowableObstacle.JUMPED_OBSTACLE, this, OnObstacleJumped);
		F_Event.RegisterEventListener(ThrowableObstacle.DUCKED_OBSTACLE, this, OnDuckedObstacle);
		// Two different events both count as ducked obstacles.
		F_Event.RegisterEventListener(DuckedObject.DUCKED_AN_OBSTACLE, this, OnDuckedObstacle);
		F_Event.RegisterEventListener(ScoreManager.OBSTACLE_THROWN_BOOST, this, OnObstacleThrown);
		F_Event.RegisterEventListener(ScoreManager.OBSTACLE_THROWN_BOLA_MISSILE, this, OnObstacleThrown);
		F_Event.RegisterEventListener(DashConstants.GLIDER_TAKE_DAMAGE, this, OnDamage);
		// Both kinds of damage run OnDamage, which counts the hit and then resets the missions
		// marked isResetOnDamage.
		F_Event.RegisterEventListener(GameEventTypes.Event_PlayerTakeDamage.ToString(), this, OnDamage);
		F_Event.RegisterEventListener(Obstacle.GRAZED_OBSTACLE, this, OnStumble);
		F_Event.RegisterEventListener(Obstacle.NEARMISS_EVENT, this, OnNearMiss);
		F_Event.RegisterEventListener(GameManager.OBSTACLE_HIT, this, OnHitObstacle);
		F_Event.RegisterEventListener(Obstacle.COLLIDE_ANY, this, OnHitObstacleAny);
		F_Event.RegisterEventListener(DashMissile.DESTROYED_OBSTACLE, this, OnDestroyObstacle);
		F_Event.RegisterEventListener(HeightChanger.ENTER_RAMP, this, OnPlatformEnter);
		F_Event.RegisterEventListener(HeroTileEventDispatcher.PLAYER_ENTERED_HERO_TILE, this, OnPlayerEnteredHeroTile);

		// Abilities and power-ups
		F_Event.RegisterEventListener(GameManager.ACTIVATE_BOOST, this, OnBoostUsed);
		F_Event.RegisterEventListener(GameManager.DEACTIVATE_BOOST, this, OnBoostEnded);
		F_Event.RegisterEventListener(BolaWeapon.END_BOLA_EVENT, this, OnBolaUsed);
		F_Event.RegisterEventListener(DashMissile.MISSILE_LAUNCHED, this, OnMissileUsed);
		F_Event.RegisterEventListener(DashMissile.ATTACKER_SUCCESS, this, OnAttackerSuccess);
		F_Event.RegisterEventListener(DashMissile.RIDER_STUNNED, this, OnRiderStunned);
		F_Event.RegisterEventListener(SPD_AudioLogic.ACTIVATE_SHIELD, this, OnDefenderUsed);
		F_Event.RegisterEventListener(DestroyableShield.DESTROYED_SHIELD, this, OnDefenderSuccess);
		F_Event.RegisterEventListener(SPD_AudioLogic.ACTIVATED_COIN_SPLITTER, this, OnCoinSplitterUsed);
		F_Event.RegisterEventListener(GameManager.POWERUP_ACTIVATED, this, OnWeaponActivated);
		F_Event.RegisterEventListener(GameManager.POWERUP_DEACTIVATED, this, OnWeaponDeactivated);
		F_Event.RegisterEventListener(AttackerAbilityClass.FILL_ABILITY, this, OnAttackFillerUsed);
		F_Event.RegisterEventListener(SPD_AudioLogic.DROP_IN_TOKENS, this, OnBoostFillerUsed);
		F_Event.RegisterEventListener(GameManager.JUMP_START, this, OnJump);
		F_Event.RegisterEventListener(GameManager.DUCK_START, this, OnDuck);
		F_Event.RegisterEventListener(GameManager.BEGIN_CHANGE_LANE, this, OnChangeLanes);
		F_Event.RegisterEventListener(KeyConstants.ROMPER_BOOST, this, GeneralEvent);
		// GeneralEvent counts these under the event's own name, used as the stat id.
		F_Event.RegisterEventListener(BossDamage.BOSS_DAMAGE, this, GeneralEvent);

		// Missions and the menus
		F_Event.RegisterEventListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, this, OnChallengeComplete);
		F_Event.RegisterEventListener(StoryMissionManager.STORY_MISSION_COMPLETE, this, OnStoryMissionComplete);
		F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, this, OnChallengeSetComplete);
		F_Event.RegisterEventListener(FacebookManager.CONNECTED_TO_FB_EVENT, this, OnConnectedToFacebook);
		F_Event.RegisterEventListener(CharacterProductMediator.CHARACTERPURCHASED, this, OnCharacterPurchased);
		// Glider purchases go to the same characters_purchased stat as rider purchases.
		F_Event.RegisterEventListener(GliderSelectGOPopup.GLIDERPURCHASED, this, OnCharacterPurchased);
		F_Event.RegisterEventListener(SPD_AudioLogic.PURCHASE_UPGRADE, this, OnCharacterUpgraded);
		F_Event.RegisterEventListener(UnlockedMapNode.UNLOCKED_MAP_NODE, this, MapNodeUnlocked);
		F_Event.RegisterEventListener(PageVisitedTrigger.PAGE_VISITED, this, OnPageVisit);
		F_Event.RegisterEventListener(TitleScreen.TITLESCREEN_ACTIVE, this, ScreenActivated);
		F_Event.RegisterEventListener(SummaryScreen.GAMESUMMARY_SCREEN_ACTIVE, this, ScreenActivated);
		// Each screen event counts under screens_visited, with its event type as the parameter.
		F_Event.RegisterEventListener(ShopMenuScreen.SHOP_SCREEN_ACTIVATE, this, ScreenActivated);
		F_Event.RegisterEventListener(TitleScreen.TITLESCREEN_INACTIVE, this, ScreenDismissed);
	}
	
	/// <summary>
	/// Completes every active general mission by setting its stat to the value it asks for.
	/// </summary>
	public void TestGeneralMissions()
	{
		// Walks a copy, because setting a stat can complete missions. A finished set or a tutorial
		// step can then change the active list while this loop runs.
		foreach (MissionManager<GeneralMissionManager>.MissionProgress mission in GeneralMissionManager.Instance.GetActiveMissions().ToArray())
		{
			// Setting the stat to exactly statValue brings completion to 1 in every manager
			// tracking this stat and parameter, not only the general one.
			SetStat(mission.missionData.statId, mission.missionData.statValue, mission.missionData.statParameter);
		}
	}
	
	protected override void Start()
	{
		base.Start();
		// Covers the case where no manager has called Init yet; if one has, the guard makes this
		// call do nothing.
		Init();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Drops every registration that Init made for this object.
		F_Event.RemoveListener(this);
	}

	/// <summary>
	/// The loaded missions, read by the mission managers.
	/// </summary>
	public List<MissionSetData> GeneralMissionSets { get { return generalMissionSets; } }
	public List<StoryData> StoryMissionSets { get { return storyMissionSets; } }
	public List<AchievementData> Achievements { get { return achievements; } }
	public List<MissionData> DailyChallenges { get { return dailyChallenges; } }
	/// <summary>
	/// Exposes tutorialFauxMissions under the name the managers use.
	/// </summary>
	public List<TutorialMissionData> TutorialMissions { get { return tutorialFauxMissions; } }

	public List<MissionData> GetEndlessRunnerMissions(int requiredCharacterLevel)
	{
		List<MissionData> missions;
		// A level with no entry gives a new empty list rather than null, so callers can loop over
		// it. Levels match exact keys, not ranges.
		return endlessRunnerMissions.TryGetValue(requiredCharacterLevel, out missions) ? missions : new List<MissionData>();
	}

	public int GetSocialMediaCoinReward(SocialMedia socialMedia)
	{
		// Needs Init to have run; the list then holds one entry for every SocialMedia value.
		return socialMediaCoinRewards[(int)socialMedia];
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
        // One award a level, in the order of levelUpAwards.
        levelUpAwards = new List<MissionReward>();
        foreach(JSONNode n in root["levelUpAwards"])
        {
            // MissionReward's JSON constructor reads any missing key as zero or as the empty
            // default.
            levelUpAwards.Add(new MissionReward(n));
        }
    }
    
    private void LoadLevelRiderDiscounts(JSONNode root)
    {
        // A rider's price is discounted from the player level given for it.
        PriceCatalogue.Instance.ClearLevelRiderDiscounts();
        // Each key of the object and its value, read as an integer, are handed to PriceCatalogue
        // as they are.
        foreach(KeyValuePair<string, JSONNode> n in root["levelRiderDiscounts"].AsObject)
        {
            PriceCatalogue.Instance.AddLevelRiderDiscount(n.Value.AsInt, n.Key);
        }
    }
    
    private void LoadLevelGliderDiscounts(JSONNode root)
    {
        // Cleared first, as with rider discounts, so a reload does not keep old entries.
        PriceCatalogue.Instance.ClearLevelGliderDiscounts();
        foreach(KeyValuePair<string, JSONNode> n in root["levelGliderDiscounts"].AsObject)
        {
            PriceCatalogue.Instance.AddLevelGliderDiscount(n.Value.AsInt, n.Key);
        }
    }
	
	private void LoadSocialMediaRewards(JSONNode root)
	{
		// The coins a share pays, one for each SocialMedia value in its order.
		socialMediaCoinRewards = new List<int>();
		// SOCIAL_MEDIA_COUNT is an instance field set during construction, so it is ready here.
		for(int i = 0; i < SOCIAL_MEDIA_COUNT; i++)
		{
			// Looks each reward up by the member's name, so the data's keys must match the names
			// exactly; a missing key reads as 0.
			socialMediaCoinRewards.Add(root["socialMediaRewards"][((SocialMedia)i).ToString()].AsInt);
		}
	}

	private void LoadStatsData(JSONNode root)
	{
		ProfileManager pm = ProfileManager.instance;
	}
	
	private void LoadGeneralMissionData(JSONNode root)
	{
		generalMissionSets = new List<MissionSetData>();
		// Sets are kept in the array's order.
		foreach(JSONNode n in root["generalMissions"])
		{
			generalMissionSets.Add(new MissionSetData(n));
		}
	}
	
	private void LoadEndlessRunnerSettings(JSONNode root)
	{
		// A run of the endless runner costs energy, which comes back a cycle at a time.
		JSONNode settings = root["endlessRunnerSettings"];
		// energyRefillSeconds is read as a whole number of seconds.
		EnergyManager.Instance.Initialize(TimeSpan.FromSeconds(settings["energyRefillSeconds"].AsInt), settings["energyPerCycle"].AsInt);

		// The endless runner plays one zone's mission: each zone names the general mission it
		// stands for.
		foreach(KeyValuePair<string, JSONNode> n in settings["zoneMissions"].AsObject)
		{
			// Every set is searched. If two sets hold the same mission id, the last set's mission
			// stays in the lookup; a zone whose id matches no mission gets no entry.
			foreach(MissionSetData missionSet in generalMissionSets)
			{
				MissionData mission = missionSet.missions.Find(item => item.missionId == n.Value);
				if (mission != null)
				{
					generalMissionLookup[n.Key] = mission;
				}
			}
		}
	}
	
	private void LoadStoryDialog(JSONNode root)
	{
		storyMissionSets = new List<StoryData>();
		foreach(JSONNode n in root["story"])
		{
			storyMissionSets.Add(new StoryData(n));
		}
	}
	
	private void LoadRewards(JSONNode root)
	{
		// A missing rewards.highScore node still builds a MissionReward, with every amount zero
		// and type EXP at quantity 0.
		highScoreAward = new MissionReward(root["rewards"]["highScore"]);
	}
	
	private void LoadEndlessRunnerMissionData(JSONNode root) 
	{
		// Keyed by the character level a mission needs.
		endlessRunnerMissions = new Dictionary<int, List<MissionData>>();
		foreach(KeyValuePair<string, JSONNode> n in root["endlessRunnerMissions"].AsObject)
		{
			List<MissionData> missions = new List<MissionData>();
			foreach(JSONNode missionNode in n.Value)
			{
				// Endless runner missions belong to no MissionSetData, so their missionSet is
				// null.
				missions.Add(new MissionData(missionNode, null));
			}
			// int.Parse throws on a key that is not a whole number; a key of "3", for example,
			// holds the missions for level 3.
			endlessRunnerMissions[int.Parse(n.Key)] = missions;
		}
	}

	private void LoadTutorialMissionData(JSONNode root) 
	{
		tutorialFauxMissions = new List<TutorialMissionData>();
		foreach(JSONNode n in root["tutorialMissions"])
		{
			tutorialFauxMissions.Add(new TutorialMissionData(n));
		}
	}

	private void LoadAchievementData(JSONNode root) 
	{
		achievements = new List<AchievementData>();
		foreach(JSONNode n in root["achievements"])
		{
			achievements.Add(new AchievementData(n));
		}
	}
	
	private void LoadDailyChallengesData(JSONNode root)
	{
		dailyChallenges = new List<MissionData>();
		foreach(JSONNode n in root["dailyChallenges"])
		{
			// Daily challenges have no set either.
			dailyChallenges.Add(new MissionData(n, null));
		}
	}

	private void LoadDailyRaces(JSONNode root)
	{
		// The difficulty of each day's race, in streak order.
		dailyChallengeRaceDifficulties = new List<int>();
		foreach(JSONNode n in root["dailyRaces"])
		{
			// One difficulty for each streak day, in order.
			dailyChallengeRaceDifficulties.Add(n.AsInt);
		}
	}

	public void LoadDailyRewards(JSONNode root)
	{
		// Each streak day gives one reward for each place, and starts at its reset time.
		foreach(JSONNode day in root["dailyRewards"])
		{
			// TimeSpan.Parse reads "04:00:00", for example, as four hours after midnight, and
			// throws when the value is absent or malformed.
			TimeSpan resetTime = TimeSpan.Parse(day["resetTime"]);
			// Places count from FIRST, so a day's first reward is place 0, the second place 1, and
			// the third place 2.
			int place = DailyChallengeManager.FIRST;
			foreach(JSONNode reward in day["rewards"])
			{
				// AddChallenge stores rewards in an array of MAX_PLACES, so a fourth reward on one
				// day throws. For a day listed twice, the later entry's reset time wins.
				DailyChallengeManager.Instance.AddChallenge(day["day"].AsInt, place, new MissionReward(reward), resetTime);
				place++;
			}
		}
	}

	#endregion
	
	#region Mission_Event_Featurs
	
	private void IncrementStatIfPlayer(GameObject gameObject, string stat, float amount, string statParameter)
	{
		// An AI racer's events count for nobody; the player's own and those with no sender count.
		if (gameObject != null && gameObject.GetComponent<AIControl>() != null)
		{
			return;
		}
		// A stat is registered with PersistentDataManager before its first increment.
		if (!DashApplication.saveData.stats.ContainsKey(stat))
		{
			PersistentDataManager.RegisterStat(stat);
		}
		PersistentDataManager.IncrementStat(stat, amount);
		// After adding, the stored total is read back and sent through SetStat, so listeners get
		// the running total rather than the increment. For example, coins_collected at 40 plus a
		// 5-coin event dispatches 45.
		SetStat(stat, DashApplication.saveData.PlayerStats.GetStat(stat), statParameter);
	}
	
	private void SetStat(string stat, float newAmount, string statParameter)
	{
		// The value is stored before the event goes out, so a listener reading the saved stat
		// already sees it.
		PersistentDataManager.SetStat(stat, newAmount);
		F_Event.DispatchEvent(STATCHANGED_EVENT, new EventParamsInfo(newAmount, statParameter).Add(EventParamsInfo.PARAM_STAT, stat));
	}
	
	private void SetStatIfHigher(string stat, float newAmount, string statParameter)
	{
		if (!DashApplication.saveData.stats.ContainsKey(stat))
		{
			PersistentDataManager.RegisterStat(stat);
		}
		// Only a strictly greater value is stored and dispatched. For example, with high_score at
		// 1200, a run at 900 leaves it at 1200 and sends no event.
		if (newAmount > DashApplication.saveData.PlayerStats.GetStat(stat))
		{
			SetStat(stat, newAmount, statParameter);
		}
	}
	
	private void OnGameStart(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "game_started", 1f, null);
	}
	
	/// <summary>
	/// An event-handler overload of the parameterless ResetSingleRunMissions below.
	/// </summary>
	private void ResetSingleRunMissions(EventParamsInfo epi)
	{
		ResetSingleRunMissions();
	}
	
	private void ResetSingleRunMissions()
	{
		// Each manager resets only its own active missions marked isDoneInSingleRun; completed
		// ones keep their state.
		GeneralMissionManager.Instance.ResetSingleRunMissions();
		AchievementManager.Instance.ResetSingleRunMissions();
		StoryMissionManager.Instance.ResetSingleRunMissions();
	}
	
	private void ResetDamageMissions()
	{
		// Same pattern for missions marked isResetOnDamage, whose stat is zeroed through
		// PersistentDataManager.SetStat without a STATCHANGED_EVENT.
		GeneralMissionManager.Instance.ResetOnDamageMissions();
		AchievementManager.Instance.ResetOnDamageMissions();
		StoryMissionManager.Instance.ResetOnDamageMissions();
	}
	
	private void OnGameEnd(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "game_ended", 1f, null);
		// The high_score stat is raised here as it is on each scoring event; it is kept apart from
		// PlayerInfo.highScore.
		SetStatIfHigher("high_score", RunInfo.score, null);

		// A new best score is recorded and pays the high score award.
		if (RunInfo.score > PlayerInfo.Instance.highScore)
		{
			// Compared against PlayerInfo.highScore rather than the high_score stat, which
			// OnScoreIncrement may already have raised during the run.
			PlayerInfo.Instance.highScore = RunInfo.score;
			// Paid through the general manager's closed type, so the reward lands in that type's
			// own grantedSetRewards list.
			MissionManager<GeneralMissionManager>.GiveSetReward(highScoreAward);
		}
	}
	
	private void OnGamePaused(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "game_paused", 1f, null);
	}
	
	public void UpdateStumbleTimer()
	{
		// Time.time is in seconds since the game started; RaceStartEvent sets this back to 0.
		timeAtLastStumble = Time.time;
	}
	
	private void OnObstacleJumped(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "obstacles_jumped", 1f, null);
	}
	
	private void OnObstacleThrown(EventParamsInfo epi)
	{
		// The event type is the parameter, so throws by boost and by bola or missile count apart.
		IncrementStatIfPlayer(epi.sender, "obstacles_thrown", 1f, epi.eventType);
	}
	
	private void OnDamage(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "damage_taken", 1f, null);
		// Runs after the damage is counted, so the damage_taken stat is not itself reset by the
		// reset that follows.
		ResetDamageMissions();
	}
	
	private void OnStumble(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "stumbles", 1f, null);
		UpdateStumbleTimer();
	}
	
	private void OnPageVisit(EventParamsInfo epi)
	{
		// stringParam1 becomes the parameter, so a mission can ask for one page.
		IncrementStatIfPlayer(epi.sender, "pages_visited", 1f, epi.stringParam1);
	}
	
	private void OnDuckedObstacle(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "obstacles_ducked", 1f, null);
	}

	private void OnDailyRaceWon(EventParamsInfo epi)
	{
		// DailyChallengeManager sends this only for a podium place in the first race of the day.
		IncrementStatIfPlayer(epi.sender, "daily_races_won", 1f, null);
	}

	///Get broadcasted after player wins a PVP race	
	private void OnPvpRaceFinished(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "pvp_races_won", 1f, null);
	}
	
	private void OnRaceWon(EventParamsInfo epi)
	{
		// Counts every finish-line event from the player, whatever the place.
		IncrementStatIfPlayer(epi.sender, "races_won", 1f, null);
	}

	private void OnDistanceTraveledNoCoins(EventParamsInfo epi)
	{
		// Grows with each distance event and drops to 0 on each coin, so it holds the distance
		// since the last coin.
		IncrementStatIfPlayer(epi.sender, "distance_no_coins", System.Convert.ToSingle(epi.value), null);
	}
	private void OnCoinCollected(EventParamsInfo epi)
	{
		// A coin event carries its value, or none for a single coin.
		float amount = epi.value is System.IConvertible ? System.Convert.ToSingle(epi.value) : 1f;
		IncrementStatIfPlayer(epi.sender, "coins_collected", amount, null);
		// Goes through SetStat so missions on distance_no_coins are told. For example, 300 drops
		// to 0, and an unfinished mission on it falls back to 0 completion.
		SetStat("distance_no_coins", 0f, null);
	}
	
	private void OnLifeCrystalCollected(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "life_crystals_collected", 1f, null);
	}

	private void OnLifeCrystalUsed(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "life_crystals_used", 1f, null);
	}
	
	private void OnItemCollected(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "items_collected", 1f, epi.eventType);
	}
	
	private void OnStoryCollectableCollected(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "story_collectables_collected", 1f, null);
    }
	
	private void OnDistanceTraveled(EventParamsInfo epi)
	{
		// The same AI check as IncrementStatIfPlayer, needed here because this handler adds to the
		// stat without dispatching on every event.
		if (epi.sender != null && epi.sender.GetComponent<AIControl>() != null)
		{
			return;
		}
		if (!DashApplication.saveData.stats.ContainsKey("distance_traveled"))
		{
			PersistentDataManager.RegisterStat("distance_traveled");
		}
		// Convert.ToSingle accepts any numeric type the event carries.
		PersistentDataManager.IncrementStat("distance_traveled", System.Convert.ToSingle(epi.value));

		// The distance adds up on every event, but is told to the missions at most twice a second.
		if (Time.time >= distanceTravelledEventCooldown)
		{
			// For example, a dispatch at 10.2 s blocks the next one until 10.7 s. Events in
			// between only add to the stored total, which the next dispatch carries.
			distanceTravelledEventCooldown = Time.time + DISTANCE_TRAVELLED_EVENT_COOLDOWN_TIME;
			SetStat("distance_traveled", DashApplication.saveData.PlayerStats.GetStat("distance_traveled"), null);
		}
	}
	
	private void OnKilled(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "times_killed", 1f, null);
	}
	
	private void OnCharacterPurchased(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "characters_purchased", 1f, null);
	}
	
	private void OnBoostUsed(EventParamsInfo epi)
	{
		// Kept so OnBoostEnded can time the boost; a second start before the end restarts the
		// timer.
		weaponActivationTimes[DashConstants.ABILITY_BOOST] = Time.time;
		OnSpecificAbilityUsed(epi.sender, DashConstants.ABILITY_BOOST);
	}
	
	private void OnBoostEnded(EventParamsInfo epi)
	{
		float activationTime;
		if (weaponActivationTimes.TryGetValue(DashConstants.ABILITY_BOOST, out activationTime))
		{
			// Removed before recording, so an end event with no start records nothing.
			weaponActivationTimes.Remove(DashConstants.ABILITY_BOOST);
			// A boost started at 12.0 s and ended at 15.5 s gives 3.5. One stat holds the best
			// time for every weapon, and the parameter only tells missions which weapon set it.
			SetStatIfHigher("longest_weapon_time", Time.time - activationTime, DashConstants.ABILITY_BOOST);
		}
	}

	private void OnBolaUsed(EventParamsInfo epi)
	{
		OnSpecificAbilityUsed(epi.sender, DashConstants.ABILITY_BOLA);
	}
    
    private void OnWindCrystalUsed(EventParamsInfo epi)
    {
        OnSpecificPowerupUsed(epi.sender, DashConstants.POWERUP_WIND_CRYSTAL);
    }
    
    private void OnCoinSplitterUsed(EventParamsInfo epi)
    {
        OnSpecificPowerupUsed(epi.sender, DashConstants.POWERUP_COIN_SPLITTER);
    }
	
	private void OnDefenderUsed(EventParamsInfo epi)
	{
		OnSpecificPowerupUsed(epi.sender, DashConstants.POWERUP_DEFENDER);
	}
	
	private void OnMagnetUsed(EventParamsInfo epi)
	{
		OnSpecificPowerupUsed(epi.sender, DashConstants.POWERUP_MAGNET);
	}
	
	private void OnMissileUsed(EventParamsInfo epi)
	{
		OnSpecificAbilityUsed(epi.sender, DashConstants.ABILITY_ATTACK);
	}
	
	private void OnPointDoublerUsed(EventParamsInfo epi)
	{
		OnSpecificPowerupUsed(epi.sender, DashConstants.POWERUP_POINT_DOUBLER);
	}
    
    private void OnSpecificPowerupUsed(GameObject gameObject, string powerupType)
    {
        // All power-ups share powerups_used and are told apart by the parameter.
        IncrementStatIfPlayer(gameObject, "powerups_used", 1f, powerupType);
    }
	
	private void OnSpecificAbilityUsed(GameObject gameObject, string abilityType)
	{
		// All abilities share abilities_used in the same way.
		IncrementStatIfPlayer(gameObject, "abilities_used", 1f, abilityType);
	}
	
	private void OnStoryMissionComplete(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "story_missions_completed", 1f, null);
	}
	
	private void OnConnectedToFacebook(EventParamsInfo epi)
	{
		// SetStatIfHigher makes this a 0 or 1 flag, so repeat connections change nothing.
		SetStatIfHigher("connected_to_facebook", 1f, null);
	}

	private void OnAttackerSuccess(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "attacker_successes", 1f, null);
	}
	
	private void OnDefenderSuccess(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "defender_successes", 1f, null);
	}
	
	private void OnLevelEnd(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "levels_completed", 1f, null);
	}

	private void OnBossDeath(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "bosses_defeated", 1f, null);
	}
	
	private void OnWeaponActivated(EventParamsInfo epi)
	{
		// The event's value names the power-up.
		string weapon = epi.value as string;
		// A value that is null or not a string is ignored.
		if (weapon == null)
		{
			return;
		}
		// Keyed by power-up name, so several power-ups can be timed at once.
		weaponActivationTimes[weapon] = Time.time;
		OnSpecificPowerupUsed(epi.sender, weapon);
	}
	
	private void OnWeaponDeactivated(EventParamsInfo epi)
	{
		string weapon = epi.value as string;
		float activationTime;
		if (weapon != null && weaponActivationTimes.TryGetValue(weapon, out activationTime))
		{
			weaponActivationTimes.Remove(weapon);
			// Same longest_weapon_time stat as the boost, with the power-up name as the parameter.
			SetStatIfHigher("longest_weapon_time", Time.time - activationTime, weapon);
		}
	}
	
	private void OnNearMiss(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "near_misses", 1f, null);
	}
	
	private void OnChallengeComplete(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "challenges_completed", 1f, null);
	}
	

	private void OnScoreIncrement(EventParamsInfo epi)
	{
		if (scoreDoublerActive)
		{
			// Counted only while scoreDoublerActive is set; the amount is this scoring event's
			// points.
			IncrementStatIfPlayer(epi.sender, "points_while_doubled", epi.Get<int>("amount"), null);
		}
		// Each scoring event raises high_score to the run's score when it is higher, so high score
		// missions move during the run.
		SetStatIfHigher("high_score", RunInfo.score, null);
	}
	
	private void OnSaveSpent(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "saves_spent", 1f, null);
	}
	
	private void OnSaveAdWatched(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "save_ads_watched", 1f, null);
	}

	private void OnDestroyObstacle(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "obstacles_destroyed", 1f, null);
	}

	private void OnRiderStunned(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "riders_stunned", 1f, null);
	}

	private void OnRaceStart(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "races_started", 1f, null);
	}
    
    private void OnRaceEnd(EventParamsInfo epi)
    {
        // Power-ups still on at the end of the race stop counting.
        weaponActivationTimes.Clear();
        scoreDoublerActive = false;
        IncrementStatIfPlayer(epi.sender, "races_finished", 1f, null);
    }

	private void OnPlatformEnter(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "platforms_entered", 1f, null);
	}
	
	private void OnPlatformTravelMeter(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "platform_distance", System.Convert.ToSingle(epi.value), null);
	}

	private void OnHitObstacle(EventParamsInfo epi)
	{
		// The boss sends it too, for its own walls: only a racer's hits count.
		if (epi.sender != null && epi.sender.GetComponent<TrackGlidewing>() != null)
			IncrementStatIfPlayer(epi.sender, "obstacles_hit", 1f, null);
	}

	private void OnHitObstacleAny(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "obstacle_collisions", 1f, null);
	}

	private void OnPlayerEnteredHeroTile(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "hero_tiles_entered", 1f, epi.stringParam1);
	}

	private void OnPlayerUsedBoostPad(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "boost_pads_used", 1f, null);
	}

	private void ScreenActivated(EventParamsInfo epi)
	{
		// Screen events pass no sender, so the AI check never skips them.
		IncrementStatIfPlayer(null, "screens_visited", 1f, epi.eventType);
	}
	private void ScreenDismissed(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(null, "screens_dismissed", 1f, epi.eventType);
	}
	
	private void GeneralEvent(EventParamsInfo epi) 
	{
		// Events with no stat of their own count under their name.
		IncrementStatIfPlayer(epi.sender, epi.eventType, 1f, null);
	}
	
	private void MapNodeUnlocked(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(null, "map_nodes_unlocked", 1f, null);
	}
	
	private void OnCharacterUpgraded(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(null, "characters_upgraded", 1f, null);
	}
	
    private void RaceStartEvent(EventParamsInfo epi)
    {
        // A new race starts with no power-up on and the distance told at once.
        weaponActivationTimes.Clear();
        scoreDoublerActive = false;
        distanceTravelledEventCooldown = 0f;
        // Together with the cooldown reset above, the first distance event of a race dispatches at
        // once.
        timeAtLastStumble = 0f;
    }

	public void OnAttackFillerUsed(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "attack_fillers_used", 1f, null);
	}

	public void OnBoostFillerUsed(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "boost_fillers_used", 1f, null);
	}

	public void OnJump(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "jumps", 1f, null);
	}

	//double tap use duck action
	public void OnDuck(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "ducks", 1f, null);
	}

	//swipe use lane action
	public void OnChangeLanes(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "lane_changes", 1f, null);
	}

	#endregion
	#region Score_Multiplier_Track
	//Toggle mode based upon score up event
	protected void OnScoreDoublerActive(EventParamsInfo epi)
	{
		// Set and cleared by these two handlers; RaceStartEvent and OnRaceEnd also clear it.
		scoreDoublerActive = true;
	}
	
	protected void OnScoreDoublerDeactive(EventParamsInfo epi)
	{
		scoreDoublerActive = false;
	}
	#endregion
	
	#region Events 
	protected void OnMysteryBoxCollectedInGame(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(epi.sender, "mystery_boxes_collected", 1f, null);
	}
	#endregion
	
	#region Event_Challenges
	
	protected void OnParticipatedInEvent(EventParamsInfo epi)
	{
		// A non-string value gives a null parameter, and the stat is counted with no parameter.
		IncrementStatIfPlayer(null, "events_participated", 1f, epi.value as string);
	}
	
	protected void OnChallengeSetComplete(EventParamsInfo epi)
	{
		// Counted once for each GENERAL_MISSION_SET_COMPLETE event.
		IncrementStatIfPlayer(null, "challenge_sets_completed", 1f, null);
	}
	
	protected void OnEventChallengeSetComplete(EventParamsInfo epi)
	{
		IncrementStatIfPlayer(null, "event_challenge_sets_completed", 1f, epi.value as string);
	}
	#endregion
}
