/*
 * Loading runs once. Load reads the "player" record and fills a fresh PlayerInfo entry by entry.
 * It then grants the default glider, rider and abilities and fills in a version, and finally reads
 * "settings" the same way and writes that record straight back. DeserializeEntry and
 * DeserializeDateTime read from the shared static record field, so each Deserialize method first
 * points it at its own record through ReadRecord, and every read must come after that call. Save
 * writes both records, through each object's Serialize, only while isLoaded is set.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
 
/// <summary>
/// Static holder for player info and settings. They are written to DataManager under "player" and
/// "settings", and read back from those records through the per-field keys below.
/// </summary>
public class PersistentDataManager : BaseMonoBehaviour 
{
	#region const
	/// <summary>
	/// Ownership flags are plain ints: the grant code below writes 1 to mark an item owned and
	/// tests for 0.
	/// </summary>
	public const int	TRUE 						= 1;
	public const int	FALSE 						= 0;

	// Default Riders    
    public const string DEFAULT_RIDER 				= "Billy";
	/// <summary>
	/// Only DEFAULT_RIDER and DEFAULT_GLIDER are used in this class, as keys into gameData.Riders
	/// and gameData.Gliders when starter items are granted; they must name entries there.
	/// </summary>
	public const string DEFAULT_RIDER_RYAKK			= "Ryakk";
	public const string DEFAULT_RIDER_BARTEK		= "Bartek";
	public const string DEFAULT_RIDER_COSTUME 		= "A";
	
	// Default Gliders
	public const string DEFAULT_GLIDER 				= "Kitblade";
	public const string DEFAULT_GLIDER_2 			= "Blossum";
	public const string DEFAULT_GLIDER_COSTUME 		= "A";

	// Default Levels
	public const string DEFAULT_LEVEL 				= "BendingGrasslands";
	public const string TUTORIAL_LEVEL 				= "PinePoint";
	/// <summary>
	/// Each key names a property inside a stored JSON record. Renaming one makes existing saves
	/// miss that property, and the field then keeps its constructor default.
	/// </summary>
	public const string VERSION 					= "version";
	public const string OWNED_CHARACTERS 			= "ownedCharactersArray";
	public const string CURRENT_CHARACTERS 			= "currentCharactersArray";
	public const string OWNED_ABILITIES 			= "ownedAbilities";
	public const string RIDER_PARTS 				= "riderParts";
	public const string GLIDER_PARTS 				= "gliderParts";
	public const string CURRENT_LEVEL 				= "currentLevel";
	public const string COIN_BALANCE 				= "coinBalance";
	public const string PLAYER_EXPERIENCE 			= "playerExp";
	public const string PLAYER_LEVEL 				= "playerLevel";
	public const string SCORE_MULTIPLIER 			= "scoreMultiplier";
	public const string HIGH_SCORE 					= "highScore";
	public const string LIFE_CRYSTAL_BALANCE 		= "lifeCrystalBalance";
	public const string MYSTERYBOX_COUNT 			= "mysteryBoxCount";
	public const string SUPERBOX_COUNT 				= "superBoxCount";
	public const string HAS_COIN_DOUBLER 			= "hasCoinDoubler";
	public const string HAS_FREE_REVIVE 			= "hasFreeRevive";
	public const string FREE_REVIVES 				= "freeRevives";
	public const string GLOBAL_UPGRADES   	 		= "globalUpgrades";
	public const string POWERUP_UPGRADES 			= "powerUpUpgrades";
	public const string MAX_ENERGY 					= "maxEnergy";
	public const string CURRENT_ENERGY 				= "currentEnergy";
	public const string HAS_INFINITE_ENERGY 		= "hasInfiniteEnergy";
	public const string LOST_LIVES 					= "lostLives";
	public const string WHEN_LIVES_REGENERATED 	= "whenLivesRegenerated";
	
	public const string MUSIC 						= "Music";
	public const string SOUND_EFFECTS 				= "soundEffects";
	public const string FRIEND_NOTIFICATIONS 		= "friendNotifications";
	public const string GAME_NOTIFICATIONS 			= "gameNotifications";
	
	public const string ACTIVE_STORY 				= "activeStory";
	public const string STORY_ARCS 					= "storyArcs";
	public const string STORY_INTROS_SHOWN 			= "shownStoryIntros";
	public const string CHARACTER_INTROS_SHOWN 		= "shownCharacterIntros";
	public const string COMPLETED_DAILY_CHALLENGES 	= "completedDailyChallenges";
	public const string NEXT_DAILY_CHALLENGE_START_DATE = "nextDailyChallengeStartDate";
	public const string CLAIMABLE_DAILY_CHALLENGES  = "claimableDailyChallenges";
	public const string CLAIMED_DAILY_CHALLENGES 	= "claimedDailyChallenges";
	public const string ACTIVE_DAILY_CHALLENGE 		= "activeDailyChallenge";
	public const string DAILY_CHALLENGE_LEVEL		= "dailyChallengeLevel";
	public const string COMPLETED_ACHIEVEMENTS 		= "completedAchievements";
	public const string CLAIMABLE_ACHIEVEMENTS 		= "claimableAchievements";
	public const string ACTIVE_ACHIEVEMENTS 		= "activeAchievements";
	
	public const string COMPLETED_MISSION_SETS 		= "completedGeneralMissionSets";
	public const string COMPLETED_MISSIONS 			= "completedGeneralMissions";
	public const string COMPLETED_MISSIONS_HASH 	= "completedMissionHashes";
	public const string PENDING_MISSION_REWARDS 	= "pendindMissions";
	public const string IN_PROGRESS_MISSIONS 		= "inProgressGeneralMissions";
	public const string COMPLETED_MAP_NODES 		= "completedMapNodes";
	public const string ACCESSED_NODES				= "accessedNodes";
	/// <summary>
	/// The same key is read into playerInfo.lastAccessedNode and settings.lastPlayedNode; they do
	/// not clash because each lives in its own record.
	/// </summary>
	public const string LAST_PLAYED_NODE 			= "lastPlayedNode";	
	public const string UNLOCKED_MAP_NODES 			= "unlockedMapNodes";
	public const string TUTORIAL_KEY 				= "tutorial";
	public const string HAS_GAME_BEEN_PLAYED_BEFORE = "hasGameBeenPlayedBefore";
	public const string HAS_MONETIZED 				= "hasMonetized";
	public const string LAST_TIME_MONETIZED 		= "lastTimeMonetized";
	public const string PURCHASED_NONCONSUMABLES 	= "purchasedNonconsumables";
	public const string RATE_APP_SHOWN_THIS_LEVEL 	= "rateAppShowThisLevel";
	public const string WATCHED_COMICS 				= "watchedComics";
	public const string VISITED_TRACKS 				= "visitedTracksArray";
	public const string COMPLETED_DAILY_RACES 		= "completedDailyStreaks";
	public const string POSITION_IN_DAILY_RACE 		= "positionInDailyRace";
	
	public const string GLIDER_INGREDIENTS_IDS		= "gliderIngredientIds";
	public const string GLIDER_INGREDIENTS_VALUES	= "gliderIngredientValues";
	public const string GLIDER_STAT_MODS			= "gliderStatMods";
	public const string GLIDER_UTIL_MODS			= "gliderUtilMods";
	public const string GLIDER_STAT_MOD_UPGRADE_LEVEL = "gliderStatModUpgradeLevel";
	public const string EQUIPPED_STAT_MODS			= "equippedStatMods";
	public const string EQUIPPED_UTIL_MODS			= "equippedUtilityMods";
	public const string GLIDER_MOD_AVAILABILITY_STATES = "gliderModAvailabilityStates";

	public const string STORY_REWARDS 				= "storyRewards";
	public const string PENDING_STORY_REWARDS		= "pendingStoryRewards";
	public const string DAILY_REWARD_IDS			= "dailyRewardIds";
	public const string DAILY_REWARD_TIMES			= "dailyRewardTimes";
	public const string DAILY_VIDEOS_REMAINING		= "dailyVideosRemaining";
	public const string LAST_CHARGE_VIDEO_VIEW		= "lastChargeVideoView";
	
	public const string TODAYS_ACTIVE_MISSIONS 		= "todaysActiveMissions";
	
	public const string CHALLENGE_EXPIRE_TIME 		= "challengeExpireTime";
	public const string TRIGGERED_DIALOGS 			= "triggeredDialogs";
	
	public const string STARS 						= "stars";
	public const string LAST_PLAYED_DATE_TIME 		= "lastPlayedDateTime";
	public const string FINAL_NODES_FOR_OUT_OF_CONTENT = "finalNodesForOutOfContent";
	public const string SEEN_PROMOTIONS 			= "seenPromitions"; // Typo to keep updating data around.
	public const string CLAIMED_GENERAL_REWARDS		= "claimedGeneralRewards";
	public const string CHARACTER_TIERS				= "characterTiers";
	public const string LAST_PLAYED_ATTEMPT_COUNT	= "lastPlayedAttemptCount";
	public const string LAST_REFILL_TIME			= "lastRefillTime";
	
	public const string EVENT_PARTICIPATION			= "eventParticipation"; 
	public const string EVENTS_CLAIMED				= "eventsClaimed"; 
	public const string STATS						= "stats";

	#endregion
		
	#region type accessors
	/// <summary>
	/// A plain pass-through to _playerInfo. ClearPlayerInfo sets the field to null, so readers get
	/// null until Load runs again.
	/// </summary>
	public static PlayerInfo playerInfo
	{
		get {return _playerInfo;}
		set {_playerInfo = value;}
	}
	public static Settings settings
	{
		get {return _settings;}
		set {_settings = value;}
	}
	
	/// <summary>
	/// Set by Load. Clear leaves it set, so Load does not run again after it. ClearPlayerInfo
	/// unsets it, so Save writes nothing until Load has read the saves again.
	/// </summary>
	private static bool isLoaded = false;
	#endregion
	
	#region members
	static PlayerInfo _playerInfo;
	static Settings _settings;
	// The stored record being read: "player" or "settings".
	static JsonElement record;
	#endregion

	
	#region public

	public static void Load()
	{
		if(!isLoaded)
		{
			// Player info loads before settings, and isLoaded is set only after both return. An
			// exception in either leaves it false, so a later Load starts over.
			LoadPlayerInfo(DashApplication.HasSavedBefore());
			LoadSettings();
			isLoaded = true;
		}
	}

    public static void Save()
    {
		// Before Load, or after ClearPlayerInfo, this writes nothing.
		if(isLoaded)
		{
        	SavePlayerInfo();
        	SaveSettings();
		}
    }
    
    // Player Info
    private static void LoadPlayerInfo(bool hasSavedBefore)
    {
        _playerInfo = new PlayerInfo();

        // Otherwise, load from game data
        DeserializePlayerInfo();
		// Grants run after deserializing so they see the stored ownership. On a first run
		// GrantInitialItems does nothing, and the else branch below does the granting.
		GrantInitialItems(hasSavedBefore);
						
		if(hasSavedBefore)
		{
			// INIT DATA
			string version = _playerInfo.version;

			// A returning save whose version is missing or empty gets the current BUILD_VERSION;
			// any stored version is kept as it is.
			if(version == null || String.IsNullOrEmpty(version))
			{
				_playerInfo.version = DashConstants.BUILD_VERSION;
			}
		}
		else
		{
			_playerInfo.version = DashConstants.BUILD_VERSION;
			
			// Automatically buy the starter glider if this is your first time playing.
			CharacterDefinition gliderDefinition = DashApplication.gameData.Gliders[PersistentDataManager.DEFAULT_GLIDER];
			// A glider's ownership slot is its characterId itself.
			_playerInfo.ownedCharactersArray[gliderDefinition.characterId] = 1;    

			DashApplication.characterUpgradeData.GetCommittedUpgradeDefinitions(gliderDefinition.characterId, _playerInfo.currentCharactersArray[gliderDefinition.characterId]);		
						
			CharacterDefinition riderDefinition = DashApplication.gameData.Riders[PersistentDataManager.DEFAULT_RIDER];
			
			// A rider's slot is offset by Riders.Count: with 5 riders, rider id 0 lands in slot 5.
			_playerInfo.ownedCharactersArray[riderDefinition.characterId + DashApplication.gameData.Riders.Count] = 1;
			
			DashApplication.characterUpgradeData.GetCommittedUpgradeDefinitions(riderDefinition.characterId + DashApplication.gameData.Riders.Count, _playerInfo.currentCharactersArray[riderDefinition.characterId]);		
			
			// Every ability named by GetOwnedAbilities is marked owned on a first run.
			string[]  ownedAbilities = DashApplication.gameData.GetOwnedAbilities();
			for (int i =0; i < ownedAbilities.Length; i++) 
			{
				_playerInfo.ownedAbilities[ownedAbilities[i]] = 1;
			}
		}
				
		// Runs on both paths, after all grants, so the tiers include the starter characters.
		DashApplication.saveData.UpdateHighestOwnedCharacterTiers();
    }
			
	/// <summary>
	/// After this call, a Load reads the "player" record again. That record is now removed, so
	/// ReadRecord returns "{}" and every player field keeps its default, with starter items granted
	/// by the returning-save path. Settings are left untouched.
	/// </summary>
	public static void ClearPlayerInfo()
	{
		_playerInfo = null;
		isLoaded = false;
		DataManager.RemoveKey("player");
	}
	
	public static void SavePlayerInfo()
    {
        SerializePlayerInfo();
    }
    // End Player Info

    // Grant Items
	//This function grants the player items which he is supposed to have canonically.
	public static void GrantInitialItems(bool hasSavedBefore)
	{
		// The first-run path in LoadPlayerInfo does its own granting, so only returning saves come
		// through here.
		if(hasSavedBefore)
		{			
			CharacterDefinition gliderDefinition = DashApplication.gameData.Gliders[PersistentDataManager.DEFAULT_GLIDER];
			int gliderDefaultId = gliderDefinition.characterId;
			// Granted only when the slot is 0, so reloading an existing save does not repeat the
			// upgrade lookup.
			if(_playerInfo.ownedCharactersArray[gliderDefaultId] == 0)
			{
				_playerInfo.ownedCharactersArray[gliderDefaultId] = 1;
				DashApplication.characterUpgradeData.GetCommittedUpgradeDefinitions(gliderDefinition.characterId, _playerInfo.currentCharactersArray[gliderDefinition.characterId]);		
			}
			
			CharacterDefinition riderDefinition = DashApplication.gameData.Riders[PersistentDataManager.DEFAULT_RIDER];
			int riderDefaultId = riderDefinition.characterId + DashApplication.gameData.Riders.Count; //Rider IDs start after glider IDs.
			if(_playerInfo.ownedCharactersArray[riderDefaultId] == 0)
			{
				_playerInfo.ownedCharactersArray[riderDefaultId] = 1;
				DashApplication.characterUpgradeData.GetCommittedUpgradeDefinitions(riderDefinition.characterId + DashApplication.gameData.Riders.Count, _playerInfo.currentCharactersArray[riderDefinition.characterId]);		
			}
			
			string[] ownedAbilities = DashApplication.gameData.GetOwnedAbilities();
			for (int i = 0; i < ownedAbilities.Length; i++)
			{
				string abilityName = ownedAbilities[i];
				// Abilities already marked owned keep their stored value; only zero entries become
				// 1.
				if(_playerInfo.ownedAbilities[abilityName] == 0)
				{
                	_playerInfo.ownedAbilities[abilityName] = 1;
				}
			}
						
			// Some new trackdata (i.e. tutorial) may have been added in the job update
			TrackUnlockData currentTrackData;
			foreach(KeyValuePair<string, TrackDefinition> item in DashApplication.gameData.trackDictionary)
			{
				// Tracks without items are skipped; for the rest, the definition is attached only
				// when the player's unlock data has none.
				if(item.Value.items.Length > 0){
					currentTrackData = _playerInfo.trackUnlockData[item.Value.id];
					if(currentTrackData.definition == null)
						currentTrackData.definition = item.Value;
				}				
			}
		}
	}
    // End Grant Items

	public static void LoadSettings()
	{	
		// Creates defaults, overlays stored entries, then writes the record back. After the first
		// load, the stored settings therefore hold every field, including defaults for keys that
		// were missing.
		_settings = new Settings();
	
		DeserializeSettings();
		
		if(_settings == null)
		{
			_settings = new Settings();
		}

		SerializeSettings();
	}

	public static void ClearSettings()
	{
		// Resets only the in-memory settings; the stored record keeps its old values until the
		// next SaveSettings.
		_settings.Clear();
	}
		
	public static void SaveSettings()
	{
	   	SerializeSettings();
	}
	
	public static void Clear()
	{
		// Leaves isLoaded and stored data as they are. A Save after this writes the fresh objects
		// over both records, and Load will not read the old data back while isLoaded stays set.
		_playerInfo	= new PlayerInfo();		
		_settings	= new Settings();
	}
	#endregion

	#region system
	private static void SerializePlayerInfo()
    {
        // Stores whatever PlayerInfo.Serialize returns, as one JSON string under "player".
        DataManager.SaveData("player", JsonSerializer.Serialize(_playerInfo.Serialize()));
    }
	
	private static void SerializeSettings()
	{
		DataManager.SaveData("settings", JsonSerializer.Serialize(_settings.Serialize()));
	}	

	private static JsonElement ReadRecord(string name)
	{
		// A missing record parses as the empty object "{}", so every later TryGetProperty fails
		// and all fields keep their defaults. Text that is not valid JSON makes Parse throw.
		return JsonDocument.Parse(DataManager.HasKey(name) ? (string)DataManager.GetDataByKey(name) : "{}").RootElement;
	}
		
	// helper function for code readability
	private static void DeserializeEntry<T>(ref T loadInto, string key)	
	{
		// A missing key leaves the field at its constructor default. A stored value of another
		// type makes the read throw.
		JsonElement value;
		// Looks the key up in whichever record ReadRecord set last.
		if (record.TryGetProperty(key, out value))
		{
			loadInto = value.Deserialize<T>();
		}
	}
	
	public static void DeserializeDateTime(ref DateTime loadInto, string key)	
	{
		// A missing key leaves the current local time, not an empty value.
		loadInto = DateTime.Now;
		JsonElement value;
		if (record.TryGetProperty(key, out value))
		{
			try
			{
				// With AdjustToUniversal, a string carrying an offset is converted to UTC.
				loadInto = DateTime.Parse(value.ToString(),null, System.Globalization.DateTimeStyles.AdjustToUniversal);
				
			}
			catch
			{
				// This is a new file from backup. Reset to the default value so that it can be detected.
				loadInto = new DateTime();
			}
		}
	}
    // Player Info
    private static void DeserializePlayerInfo()
    {
        _playerInfo = new PlayerInfo();
		// Points the shared record at the player data; every entry read below depends on this line
		// coming first.
		record = ReadRecord("player");
    
		DeserializeEntry(ref _playerInfo.version, 						VERSION);
		DeserializeEntry(ref _playerInfo.ownedCharactersArray, 			OWNED_CHARACTERS);
		DeserializeEntry(ref _playerInfo.currentCharactersArray, 		CURRENT_CHARACTERS);
		DeserializeEntry(ref _playerInfo.ownedAbilities, 				OWNED_ABILITIES);
		DeserializeEntry(ref _playerInfo.riderParts, 					RIDER_PARTS);
		DeserializeEntry(ref _playerInfo.gliderParts, 					GLIDER_PARTS);
		DeserializeEntry(ref _playerInfo.currentLevel, 					CURRENT_LEVEL);
		DeserializeEntry(ref _playerInfo.coinBalance, 					COIN_BALANCE);
        DeserializeEntry(ref _playerInfo.playerExp,  					PLAYER_EXPERIENCE);
        DeserializeEntry(ref _playerInfo.playerLevel, 					PLAYER_LEVEL);
		DeserializeEntry(ref _playerInfo.scoreMultiplier, 				SCORE_MULTIPLIER);
		DeserializeEntry(ref _playerInfo.highScore, 					HIGH_SCORE);
		DeserializeEntry(ref _playerInfo.lifeCrystalBalance, 			LIFE_CRYSTAL_BALANCE);
		DeserializeEntry(ref _playerInfo.mysteryBoxCount, 				MYSTERYBOX_COUNT);
		DeserializeEntry(ref _playerInfo.superBoxCount, 				SUPERBOX_COUNT);
		DeserializeEntry(ref _playerInfo.hasCoinDoubler, 				HAS_COIN_DOUBLER);
		DeserializeEntry(ref _playerInfo.hasFreeRevive, 				HAS_FREE_REVIVE);
		DeserializeEntry(ref _playerInfo.freeRevives, 					FREE_REVIVES);
		DeserializeEntry(ref _playerInfo.maxEnergy, 					MAX_ENERGY);
		DeserializeEntry(ref _playerInfo.currentEnergy, 				CURRENT_ENERGY);
		DeserializeEntry(ref _playerInfo.hasInfiniteEnergy, 			HAS_INFINITE_ENERGY);
		DeserializeEntry(ref _playerInfo.lostLives, 					LOST_LIVES);
		DeserializeEntry(ref _playerInfo.whenLivesRegenerated, 		WHEN_LIVES_REGENERATED);
		DeserializeEntry(ref _playerInfo.activeStoryArcUniqueId, 		ACTIVE_STORY);
		DeserializeEntry(ref _playerInfo.storyArcUniqueId, 				STORY_ARCS);
        DeserializeEntry(ref _playerInfo.globalUpgrades,     			GLOBAL_UPGRADES);
        DeserializeEntry(ref _playerInfo.powerUpUpgrades,        		POWERUP_UPGRADES);
		DeserializeEntry(ref _playerInfo.shownStoryIntros, 				STORY_INTROS_SHOWN);
		// The field and key names differ, so renaming contextualTipsShown does not change where it
		// is stored.
		DeserializeEntry(ref _playerInfo.contextualTipsShown, 			CHARACTER_INTROS_SHOWN);
		DeserializeEntry(ref _playerInfo.completedDailyChallenges, 		COMPLETED_DAILY_CHALLENGES);
		// Read as a date, so a missing key gives the current time and an unparseable one gives the
		// default DateTime.
		DeserializeDateTime(ref _playerInfo.nextDailyChallengeStartDate, NEXT_DAILY_CHALLENGE_START_DATE);
		DeserializeEntry(ref _playerInfo.claimableDailyChallenges, 		CLAIMABLE_DAILY_CHALLENGES);
		DeserializeEntry(ref _playerInfo.claimedDailyChallenges, 		CLAIMED_DAILY_CHALLENGES); 
		DeserializeEntry(ref _playerInfo.activeDailyChallenge,			ACTIVE_DAILY_CHALLENGE); 
		DeserializeEntry(ref _playerInfo.dailyChallengeLevel,			DAILY_CHALLENGE_LEVEL); 
		DeserializeEntry(ref _playerInfo.completedAchievements, 		COMPLETED_ACHIEVEMENTS);
		DeserializeEntry(ref _playerInfo.claimableAchievements, 		CLAIMABLE_ACHIEVEMENTS);
		DeserializeEntry(ref _playerInfo.activeAchievements, 			ACTIVE_ACHIEVEMENTS);
		DeserializeEntry(ref _playerInfo.completedMissionSets, 			COMPLETED_MISSION_SETS);
		DeserializeEntry(ref _playerInfo.completedMissions, 			COMPLETED_MISSIONS);
		DeserializeEntry(ref _playerInfo.completedMissionsHash, 		COMPLETED_MISSIONS_HASH);
		DeserializeEntry(ref _playerInfo.pendingMissions, 				PENDING_MISSION_REWARDS);
		DeserializeEntry(ref _playerInfo.inProgressMissions, 			IN_PROGRESS_MISSIONS);
		DeserializeEntry(ref _playerInfo.todaysActiveMissions, 			TODAYS_ACTIVE_MISSIONS);
		DeserializeEntry(ref _playerInfo.completedMapNodes, 			COMPLETED_MAP_NODES);
		DeserializeEntry(ref _playerInfo.accessedNodes, 				ACCESSED_NODES);
		DeserializeEntry(ref _playerInfo.lastAccessedNode,				LAST_PLAYED_NODE);
		DeserializeEntry(ref _playerInfo.unlockedMapNodes,				UNLOCKED_MAP_NODES);	
		DeserializeEntry(ref _playerInfo.gliderModAvailabilityStates,	GLIDER_MOD_AVAILABILITY_STATES);			
		DeserializeEntry(ref _playerInfo.hasGameBeenPlayedBefore, 		HAS_GAME_BEEN_PLAYED_BEFORE);
		DeserializeEntry(ref _playerInfo.hasMonetized, 					HAS_MONETIZED);
		DeserializeEntry(ref _playerInfo.lastTimeMonetized, 			LAST_TIME_MONETIZED);
		DeserializeEntry(ref _playerInfo.purchasedNonconsumables, 		PURCHASED_NONCONSUMABLES);
		DeserializeEntry(ref _playerInfo.rateAppShownThisLevel,			RATE_APP_SHOWN_THIS_LEVEL);
		DeserializeEntry(ref _playerInfo.watchedComics, 				WATCHED_COMICS);
		DeserializeEntry(ref _playerInfo.visitedTracks, 				VISITED_TRACKS);	
		DeserializeEntry(ref _playerInfo.completedDailyRaces, 			COMPLETED_DAILY_RACES);	
		DeserializeEntry(ref _playerInfo.positionInDailyRace,  			POSITION_IN_DAILY_RACE);	
		DeserializeEntry(ref _playerInfo.seenPromotions,  				SEEN_PROMOTIONS);	
		DeserializeEntry(ref _playerInfo.claimedGeneralRewards,			CLAIMED_GENERAL_REWARDS);
		DeserializeEntry(ref _playerInfo.characterTiers,				CHARACTER_TIERS);
		DeserializeEntry(ref _playerInfo.eventParticipation,				EVENT_PARTICIPATION);
		DeserializeEntry(ref _playerInfo.eventsClaimed,					EVENTS_CLAIMED);
		DeserializeEntry(ref _playerInfo.stats,							STATS);

    }
    // End Player Info
    
    // Settings
    private static void DeserializeSettings()
    {     
		// Switches the shared record to settings; _settings must already exist, which LoadSettings
		// ensures.
		record = ReadRecord("settings");
	 	DeserializeEntry(ref _settings.Music, MUSIC);
	 	DeserializeEntry(ref _settings.soundEffects, SOUND_EFFECTS); 
		DeserializeEntry(ref _settings.friendNotifications, FRIEND_NOTIFICATIONS);
	    DeserializeEntry(ref _settings.gameNotifications, GAME_NOTIFICATIONS);
		DeserializeEntry(ref _settings.stars, STARS);
		DeserializeEntry(ref _settings.lastPlayedNode, LAST_PLAYED_NODE);
		DeserializeEntry(ref _settings.lastPlayedAttemptCount, LAST_PLAYED_ATTEMPT_COUNT);
		DeserializeEntry(ref _settings.lastRefillTime, LAST_REFILL_TIME);
		DeserializeEntry(ref _settings.gliderIngredientIds, GLIDER_INGREDIENTS_IDS);
		DeserializeEntry(ref _settings.gliderIngredientValues, GLIDER_INGREDIENTS_VALUES);
		DeserializeEntry(ref _settings.gliderStatMods, GLIDER_STAT_MODS);
		DeserializeEntry(ref _settings.gliderUtilityMods, GLIDER_UTIL_MODS);
		DeserializeEntry(ref _settings.gliderStatModUpgradeLevel, GLIDER_STAT_MOD_UPGRADE_LEVEL);
		DeserializeEntry(ref _settings.equippedStatMods, EQUIPPED_STAT_MODS);
		DeserializeEntry(ref _settings.equippedUtilityMods, EQUIPPED_UTIL_MODS);
		DeserializeEntry(ref _settings.pendingStoryRewardArray, PENDING_STORY_REWARDS);
		DeserializeEntry(ref _settings.finishedStoryRewardArray, STORY_REWARDS);
		DeserializeEntry(ref _settings.dailyRewardIdArray, DAILY_REWARD_IDS);
		DeserializeEntry(ref _settings.videosRemaining, DAILY_VIDEOS_REMAINING);
		// Stored under TRIGGERED_DIALOGS, read into triggeredDialogsLastSeen.
		DeserializeDateTime(ref _settings.triggeredDialogsLastSeen, TRIGGERED_DIALOGS);
		DeserializeDateTime(ref _settings.lastPlayedDateTime, LAST_PLAYED_DATE_TIME);
		DeserializeDateTime(ref _settings.lastChargeVideoView, LAST_CHARGE_VIDEO_VIEW);
		DeserializeDateTime(ref _settings.challengeExpireTime, CHALLENGE_EXPIRE_TIME);
		bool areAllValid = true;
		// Each slot reads its own entry of the stored DAILY_REWARD_TIMES array, which also gives
		// the array its length.
		string[] times = new string[0];
		DeserializeEntry(ref times, DAILY_REWARD_TIMES);
		// A missing key leaves times empty, giving a zero-length array, and the loop is skipped.
		_settings.dailyRewardTimeArray = new DateTime[times.Length];
		for(int i = 0; i < _settings.dailyRewardTimeArray.Length; i++)
		{
			try
			{
				// A null or unparseable entry throws here and is caught, marking the whole set
				// invalid.
				_settings.dailyRewardTimeArray[i] = DateTime.Parse(times[i], null, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}
			catch(Exception e)
			{
				ErrorHandler.LogWarning("PDM - Deserialize Settings - DailyRewardTimes are invalid: " + e.Message);
				areAllValid = false;
			}
		}
		// One bad entry resets every slot: with two stored times where the second fails, both
		// become the default DateTime.
		if(!areAllValid)
		{
			ErrorHandler.LogWarning("PDM - Deserialize Settings - DailyRewardTimes are invalid: " + DataManager.HasKey(DAILY_REWARD_TIMES));
			for(int i = 0; i < _settings.dailyRewardTimeArray.Length; i++)
			{
				_settings.dailyRewardTimeArray[i] = new DateTime();
			}	
		}
		DeserializeEntry(ref _settings.finalNodesForOutOfContent, FINAL_NODES_FOR_OUT_OF_CONTENT);

	}
    // End Settings
	
	public static void RegisterStat(string statName)
	{
        AnalyticsStats newStat = new AnalyticsStats(statName);
		// Stats are kept in DashApplication.saveData.stats, not in _playerInfo here.
		DashApplication.saveData.stats.Add(statName, newStat);
	}
	
	// In order for this to succeed, RegisterStat must have successfully added
	// a new entry to the stats dictionary.
	public static void SetStat(string statName, float amount)
	{
		// A name that was never registered is ignored without any message; IncrementStat behaves
		// the same way.
		if(DashApplication.saveData.stats.ContainsKey(statName))
		{
			DashApplication.saveData.stats[statName].SetValue(amount);
		}
	}
	
	public static void IncrementStat(string statName, float amount)
	{
		if(DashApplication.saveData.stats.ContainsKey(statName))
		{
			DashApplication.saveData.stats[statName].IncrementValue(amount);	
		}
	}
	
	public static void RecordMonetizationTime()
	{
		// Stored in UTC, unlike the DateTime.Now default that DeserializeDateTime uses for missing
		// keys.
		_playerInfo.lastTimeMonetized = DateTime.UtcNow;
	}
		
	#endregion
}
