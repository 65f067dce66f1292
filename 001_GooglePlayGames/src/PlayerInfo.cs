using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved progress: owned characters and abilities, currencies, missions, story and
/// daily challenges. PersistentDataManager loads and saves the one instance that Instance,
/// singleton, DashApplication.saveData, G.user, ProfileManager.ActiveProfile and
/// UserDataManager.UserData all return.
/// </summary>
public class PlayerInfo
{
	/// <summary>
	/// A story arc of the player's; only its type is used so far.
	/// </summary>
	public class StoryArc
	{
	}

	/// <summary>
	/// An ability a racer starts with; only its type is used so far.
	/// </summary>
	public class AbilityInfo
	{
	}

	public string						version;
	/// <summary>
	/// Indexed by character as PersistentDataManager indexes it: a glider by its id, a rider by its
	/// id plus the rider count. PersistentDataManager.TRUE marks one as owned.
	/// </summary>
	public int[]						ownedCharactersArray;
	/// <summary>
	/// The upgrade level of each character, indexed by character id.
	/// </summary>
	public int[]						currentCharactersArray;
	public Dictionary<string, int>		ownedAbilities = new Dictionary<string, int>();
	public int							riderParts;
	public int							gliderParts;
	public string						currentLevel;
	public int							coinBalance;
	public int							playerExp;
	public int							playerLevel;
	public int							scoreMultiplier;
	public int							highScore;
	public int							lifeCrystalBalance;
	public int							mysteryBoxCount;
	public int							superBoxCount;
	public bool							hasCoinDoubler;
	public bool							hasFreeRevive;
	public int							freeRevives;
	public int							maxEnergy;
	public int							currentEnergy;
	public bool							hasInfiniteEnergy;
	public string						activeStoryArcUniqueId;
	public List<string>					storyArcUniqueId;
	public int[]						globalUpgrades;
	public int[]						powerUpUpgrades;
	public List<string>					shownStoryIntros;
	public List<string>					contextualTipsShown;
	public List<string>					completedDailyChallenges;
	public DateTime						nextDailyChallengeStartDate;
	public List<string>					claimableDailyChallenges;
	public List<string>					claimedDailyChallenges;
	public string						activeDailyChallenge;
	public int							dailyChallengeLevel;
	public List<string>					completedAchievements;
	public List<string>					claimableAchievements;
	public List<string>					activeAchievements;
	public List<string>					completedMissionSets;
	public List<string>					completedMissions;
	public List<string>					completedMissionsHash;
	public List<string>					pendingMissions;
	public List<string>					inProgressMissions;
	public List<string>					todaysActiveMissions;
	public List<string>					completedMapNodes;
	public List<string>					accessedNodes;
	public string						lastAccessedNode;
	public List<string>					unlockedMapNodes;
	public Dictionary<string, int>		gliderModAvailabilityStates;
	public bool							hasGameBeenPlayedBefore;
	public bool							hasMonetized;
	public DateTime						lastTimeMonetized;
	public List<string>					purchasedNonconsumables;
	public bool							rateAppShownThisLevel;
	public List<string>					watchedComics;
	public List<string>					visitedTracks;
	public int							completedDailyRaces;
	public int							positionInDailyRace;
	public List<string>					seenPromotions;
	public List<string>					claimedGeneralRewards;
	/// <summary>
	/// The highest upgrade level each owned character has reached, indexed like
	/// ownedCharactersArray.
	/// </summary>
	public int[]						characterTiers;
	public List<string>					eventParticipation;
	public List<string>					eventsClaimed;

	/// <summary>
	/// Not saved: rebuilt for every track of the game data on each new instance.
	/// </summary>
	public Dictionary<string, TrackUnlockData> trackUnlockData = new Dictionary<string, TrackUnlockData>();
	/// <summary>
	/// Not saved: filled by PersistentDataManager.RegisterStat.
	/// </summary>
	public Dictionary<string, AnalyticsStats> stats = new Dictionary<string, AnalyticsStats>();
	public bool							BeganMBRewardSequence;
	/// <summary>
	/// Not saved: the account the player plays on, and the rider parts gained on each account.
	/// </summary>
	public int							selectedAccount;
	public AccountCounter				characterPartsGained = new AccountCounter();
	/// <summary>
	/// Not saved: the glider flown now, and whether the developer mode is on.
	/// </summary>
	public UserGliders					Gliders = new UserGliders();
	public bool							DevModeEnabled;

	/// <summary>
	/// The rider parts, under the name the shop's rewards use.
	/// </summary>
	public int riderCoins
	{
		get { return riderParts; }
		set { riderParts = value; }
	}

	public static PlayerInfo Instance
	{
		get { return PersistentDataManager.playerInfo; }
	}

	public static PlayerInfo singleton
	{
		get { return Instance; }
	}

	public PlayerInfo()
	{
		DashGameData gameData = DashApplication.gameData;
		int characterCount = Math.Max(gameData.Gliders.Count, gameData.Riders.Count) + gameData.Riders.Count;
		ownedCharactersArray = new int[characterCount];
		currentCharactersArray = new int[characterCount];
		characterTiers = new int[characterCount];
		foreach (string trackId in gameData.trackDictionary.Keys)
		{
			trackUnlockData[trackId] = new TrackUnlockData();
		}
	}

	public int GetCharacterUpgradeLevel(int characterId)
	{
		return currentCharactersArray[characterId];
	}

	public void UpdateHighestOwnedCharacterTiers()
	{
		for (int i = 0; i < ownedCharactersArray.Length; i++)
		{
			if (ownedCharactersArray[i] == PersistentDataManager.TRUE)
			{
				characterTiers[i] = Math.Max(characterTiers[i], currentCharactersArray[i]);
			}
		}
	}

	public void IncrementMysteryBoxCount()
	{
		mysteryBoxCount++;
	}

	public void IncrementSuperBoxCount()
	{
		superBoxCount++;
	}

	/// <summary>
	/// The stored record: each saved field under the key PersistentDataManager reads it back from.
	/// </summary>
	public Dictionary<string, object> Serialize()
	{
		return new Dictionary<string, object>
		{
			{ PersistentDataManager.VERSION, version },
			{ PersistentDataManager.OWNED_CHARACTERS, ownedCharactersArray },
			{ PersistentDataManager.CURRENT_CHARACTERS, currentCharactersArray },
			{ PersistentDataManager.OWNED_ABILITIES, ownedAbilities },
			{ PersistentDataManager.RIDER_PARTS, riderParts },
			{ PersistentDataManager.GLIDER_PARTS, gliderParts },
			{ PersistentDataManager.CURRENT_LEVEL, currentLevel },
			{ PersistentDataManager.COIN_BALANCE, coinBalance },
			{ PersistentDataManager.PLAYER_EXPERIENCE, playerExp },
			{ PersistentDataManager.PLAYER_LEVEL, playerLevel },
			{ PersistentDataManager.SCORE_MULTIPLIER, scoreMultiplier },
			{ PersistentDataManager.HIGH_SCORE, highScore },
			{ PersistentDataManager.LIFE_CRYSTAL_BALANCE, lifeCrystalBalance },
			{ PersistentDataManager.MYSTERYBOX_COUNT, mysteryBoxCount },
			{ PersistentDataManager.SUPERBOX_COUNT, superBoxCount },
			{ PersistentDataManager.HAS_COIN_DOUBLER, hasCoinDoubler },
			{ PersistentDataManager.HAS_FREE_REVIVE, hasFreeRevive },
			{ PersistentDataManager.FREE_REVIVES, freeRevives },
			{ PersistentDataManager.MAX_ENERGY, maxEnergy },
			{ PersistentDataManager.CURRENT_ENERGY, currentEnergy },
			{ PersistentDataManager.HAS_INFINITE_ENERGY, hasInfiniteEnergy },
			{ PersistentDataManager.ACTIVE_STORY, activeStoryArcUniqueId },
			{ PersistentDataManager.STORY_ARCS, storyArcUniqueId },
			{ PersistentDataManager.GLOBAL_UPGRADES, globalUpgrades },
			{ PersistentDataManager.POWERUP_UPGRADES, powerUpUpgrades },
			{ PersistentDataManager.STORY_INTROS_SHOWN, shownStoryIntros },
			{ PersistentDataManager.CHARACTER_INTROS_SHOWN, contextualTipsShown },
			{ PersistentDataManager.COMPLETED_DAILY_CHALLENGES, completedDailyChallenges },
			{ PersistentDataManager.NEXT_DAILY_CHALLENGE_START_DATE, nextDailyChallengeStartDate },
			{ PersistentDataManager.CLAIMABLE_DAILY_CHALLENGES, claimableDailyChallenges },
			{ PersistentDataManager.CLAIMED_DAILY_CHALLENGES, claimedDailyChallenges },
			{ PersistentDataManager.ACTIVE_DAILY_CHALLENGE, activeDailyChallenge },
			{ PersistentDataManager.DAILY_CHALLENGE_LEVEL, dailyChallengeLevel },
			{ PersistentDataManager.COMPLETED_ACHIEVEMENTS, completedAchievements },
			{ PersistentDataManager.CLAIMABLE_ACHIEVEMENTS, claimableAchievements },
			{ PersistentDataManager.ACTIVE_ACHIEVEMENTS, activeAchievements },
			{ PersistentDataManager.COMPLETED_MISSION_SETS, completedMissionSets },
			{ PersistentDataManager.COMPLETED_MISSIONS, completedMissions },
			{ PersistentDataManager.COMPLETED_MISSIONS_HASH, completedMissionsHash },
			{ PersistentDataManager.PENDING_MISSION_REWARDS, pendingMissions },
			{ PersistentDataManager.IN_PROGRESS_MISSIONS, inProgressMissions },
			{ PersistentDataManager.TODAYS_ACTIVE_MISSIONS, todaysActiveMissions },
			{ PersistentDataManager.COMPLETED_MAP_NODES, completedMapNodes },
			{ PersistentDataManager.ACCESSED_NODES, accessedNodes },
			{ PersistentDataManager.LAST_PLAYED_NODE, lastAccessedNode },
			{ PersistentDataManager.UNLOCKED_MAP_NODES, unlockedMapNodes },
			{ PersistentDataManager.GLIDER_MOD_AVAILABILITY_STATES, gliderModAvailabilityStates },
			{ PersistentDataManager.HAS_GAME_BEEN_PLAYED_BEFORE, hasGameBeenPlayedBefore },
			{ PersistentDataManager.HAS_MONETIZED, hasMonetized },
			{ PersistentDataManager.LAST_TIME_MONETIZED, lastTimeMonetized },
			{ PersistentDataManager.PURCHASED_NONCONSUMABLES, purchasedNonconsumables },
			{ PersistentDataManager.RATE_APP_SHOWN_THIS_LEVEL, rateAppShownThisLevel },
			{ PersistentDataManager.WATCHED_COMICS, watchedComics },
			{ PersistentDataManager.VISITED_TRACKS, visitedTracks },
			{ PersistentDataManager.COMPLETED_DAILY_RACES, completedDailyRaces },
			{ PersistentDataManager.POSITION_IN_DAILY_RACE, positionInDailyRace },
			{ PersistentDataManager.SEEN_PROMOTIONS, seenPromotions },
			{ PersistentDataManager.CLAIMED_GENERAL_REWARDS, claimedGeneralRewards },
			{ PersistentDataManager.CHARACTER_TIERS, characterTiers },
			{ PersistentDataManager.EVENT_PARTICIPATION, eventParticipation },
			{ PersistentDataManager.EVENTS_CLAIMED, eventsClaimed }
		};
	}
}
