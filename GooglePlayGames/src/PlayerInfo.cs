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
	public OwnedAbilities				ownedAbilities = new OwnedAbilities();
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
	/// <summary>
	/// The lives used and not yet given back, so a new player starts with all of them.
	/// </summary>
	public int							lostLives;
	public long							whenLivesRegenerated;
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
	/// Filled by PersistentDataManager.RegisterStat.
	/// </summary>
	public Dictionary<string, AnalyticsStats> stats = new Dictionary<string, AnalyticsStats>();
	public PlayerStats PlayerStats { get { return new PlayerStats(stats); } }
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
	/// Not saved: the rider played now, the locked character screen's unlock flags ('0' still
	/// locked), one per avatar, and the avatar picked there.
	/// </summary>
	public UserCharacters				Characters = new UserCharacters();
	public string						characterUnlockList;
	public int							lockedAvatarSelected;
	/// <summary>
	/// Not saved: how far the player has got through the story.
	/// </summary>
	public StoryInfo					StoryInfo = new StoryInfo();
	/// <summary>
	/// Not saved: the rider picked in the menus by character id, and the riders whose perk is on.
	/// </summary>
	public int							selectedCharacter;
	/// <summary>
	/// Not saved: the magnet upgrades granted for free.
	/// </summary>
	public int							Magnet;
	public List<int>					perkedCharacters = new List<int>();
	/// <summary>
	/// Not saved: the team the player races for (null for none), and the value each boost
	/// effect has from the boosts the player has on.
	/// </summary>
	public TeamDefinition				team;
	public Dictionary<string, float>	currentBoosts = new Dictionary<string, float>();

	/// <summary>
	/// The rider parts, under the name the shop's rewards use.
	/// </summary>
	/// <summary>
	/// The save data is this record.
	/// </summary>
	public PlayerInfo SaveData
	{
		get { return this; }
	}

	/// <summary>
	/// The player's values the UWS server keeps: the magnet level.
	/// </summary>
	public Dictionary<string, int> CreatePlayerData()
	{
		return new Dictionary<string, int> { { "magnet", Magnet } };
	}

	/// <summary>
	/// Raises the magnet skill one level.
	/// </summary>
	public void AddMagnetUpgrade()
	{
		string magnet = SkillBase.SPD_Magnet.skillName;
		SkillUpgrades.instance.SetLevel(magnet, SkillUpgrades.instance.GetLevel(magnet) + 1);
	}

	public string CurrentGliderId
	{
		get { return Gliders.CurrentGlider.ToString(); }
	}

	/// <summary>
	/// The name the player goes by on the leaderboards and in shared posts.
	/// </summary>
	public string username = "";

	/// <summary>
	/// Sent when a coin doubler has been granted.
	/// </summary>
	public const string COIN_DOUBLE_GRANTED = "coinDoubleGranted";

	/// <summary>
	/// The player's level, whose definition gives the rewards for sharing.
	/// </summary>
	public PlayerLevel level = new PlayerLevel();

	/// <summary>
	/// The product ids of the store items the player holds, to be consumed.
	/// </summary>
	public List<string> inventoryItemList = new List<string>();

	public static PlayerInfo Get()
	{
		return Instance;
	}

	/// <summary>
	/// The player's best score, under the name the summary screens use.
	/// </summary>
	public int Personalbest
	{
		get { return highScore; }
	}

	/// <summary>
	/// The index of the held item with that product id, or -1.
	/// </summary>
	public int GetInventoryItemProductIndexById(string productId)
	{
		return inventoryItemList.IndexOf(productId);
	}

	/// <summary>
	/// The rider played now; ChangeRider switches to another, saving when asked.
	/// </summary>
	public string CurrentRiderId
	{
		get { return Characters.CurrentCharacter; }
	}

	/// <summary>
	/// Whether the player follows the game on Twitter; SetTwitter records it.
	/// </summary>
	public bool PlayerTwitter { get; private set; }

	public void SetTwitter(bool following)
	{
		PlayerTwitter = following;
	}

	/// <summary>
	/// Rating the game counts as the rate-app prompt shown.
	/// </summary>
	public void SetRateThisGame(bool rated)
	{
		rateAppShownThisLevel = rated;
	}

	/// <summary>
	/// The player has an account once signed in to Facebook.
	/// </summary>
	public bool HasAccount
	{
		get { return !string.IsNullOrEmpty(SocialInfoManager.GetInstance().FacebookInfo.FacebookID); }
	}

	/// <summary>
	/// Saves the player's data on the device; there is no server copy to send to.
	/// </summary>
	public void Save(bool toServer)
	{
		PersistentDataManager.Save();
	}

	public void ChangeRider(string riderId, bool save)
	{
		Characters.CurrentCharacter = riderId;
		if (save)
		{
			PersistentDataManager.Save();
		}
	}

	/// <summary>
	/// Sets the currency's value to the player's balance; coins are the one balance kept, whatever
	/// the conditions.
	/// </summary>
	public void GetVirtualCurrency(SpendableCurrency currency, params SpendableCurrency[] conditions)
	{
		currency.value = coinBalance;
	}

	/// <summary>
	/// The energy and the coins, under the names the player's progress is read by.
	/// </summary>
	public int energy
	{
		get { return currentEnergy; }
	}

	public int coins
	{
		get { return coinBalance; }
	}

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

	/// <summary>
	/// The vault's calls (Data.RetrieveVault): rider parts gained, a rider owned (riders are
	/// indexed after the gliders by the rider count, as PersistentDataManager.GrantInitialItems
	/// does), and the costume a rider wears. Costumes are not kept in this save, so every rider
	/// wears the default one and unlocking another records nothing.
	/// </summary>
	public void AddRiderPart(int amount)
	{
		riderParts += amount;
	}

	public void UnlockRider(string riderId)
	{
		ownedCharactersArray[DashApplication.gameData.Riders[riderId].characterId + DashApplication.gameData.Riders.Count] = PersistentDataManager.TRUE;
	}

	/// <summary>
	/// The arena's challenge rewards: a rider or a glider owned, by its index in
	/// ownedCharactersArray; coins; one life crystal; and helmets, of which the voodoo helmet is a
	/// free revive.
	/// </summary>
	public void UnlockAndPurchaseRider(int characterId)
	{
		ownedCharactersArray[characterId] = PersistentDataManager.TRUE;
	}

	public void AddGlider(int characterId)
	{
		ownedCharactersArray[characterId] = PersistentDataManager.TRUE;
	}

	public void AddCoins(float amount)
	{
		coinBalance += (int)amount;
	}

	public void IncrementLife()
	{
		lifeCrystalBalance++;
	}

	public const string HELMET_VOODOO = "voodoo";

	public void AddHelmet(string helmetId, int amount)
	{
		freeRevives += amount;
	}

	/// <summary>
	/// The player, and the UWS server's game data that the arena's rewards are read from.
	/// </summary>
	public static PlayerInfo CreatePlayerInfo()
	{
		return Instance;
	}

	public UWS.GameData gameData
	{
		get { return UWS_Control.Instance.gameData; }
	}

	public void UnlockCostume(string riderId, string costumeId)
	{
	}

	public string GetEquippedCosmicuniqueById(string riderId)
	{
		return PersistentDataManager.DEFAULT_RIDER_COSTUME;
	}

	public int GetCharacterUpgradeLevel(int characterId)
	{
		return currentCharactersArray[characterId];
	}

	public bool IsCharacterPerked(int characterId)
	{
		return perkedCharacters.Contains(characterId);
	}

	/// <summary>
	/// Each upgrade raises every attribute of the character one level; the preview level is the
	/// one the next upgrade gives.
	/// </summary>
	public int GetCharacterAttributeLevel(int characterId, CharacterAttributeType attributeType)
	{
		return GetCharacterUpgradeLevel(characterId);
	}

	public int GetPreviewCharacterAttributeLevel(int characterId, CharacterAttributeType attributeType)
	{
		return GetCharacterUpgradeLevel(characterId) + 1;
	}

	/// <summary>
	/// The highest attribute level among the perked riders, 0 when none is perked.
	/// </summary>
	public int GetCharacterPerkHighestAttributeLevel()
	{
		int highest = 0;
		foreach (int characterId in perkedCharacters)
		{
			highest = Math.Max(highest, GetCharacterUpgradeLevel(characterId));
		}
		return highest;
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

	/// <summary>
	/// Credits coins won and tells the currency displays.
	/// </summary>
	public void RefreshExpAndCash(int cash)
	{
		coinBalance += cash;
		EventManager.Instance.PostEvent(PurchasableItemsManager.CURRENCY_CHANGE);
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
	/// The rider played by a player who rents none: the one picked in the menus.
	/// </summary>
	public string FilthyCasualCharacterId
	{
		get { return selectedCharacter.ToString(); }
	}

	/// <summary>
	/// A rider's slot in ownedCharactersArray comes after the gliders', as UnlockRider sets it.
	/// </summary>
	public bool HasRider(string characterId)
	{
		return ownedCharactersArray[int.Parse(characterId) + DashApplication.gameData.Riders.Count] == PersistentDataManager.TRUE;
	}

	public void SetTeam(TeamDefinition team)
	{
		this.team = team;
	}

	/// <summary>
	/// The medallions the coin doubler is bought with are the player's life crystals.
	/// </summary>
	public int PlayerMedallions
	{
		get { return lifeCrystalBalance; }
	}

	public void AddMedallions(int amount)
	{
		lifeCrystalBalance += amount;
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
			{ PersistentDataManager.LOST_LIVES, lostLives },
			{ PersistentDataManager.WHEN_LIVES_REGENERATED, whenLivesRegenerated },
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
			{ PersistentDataManager.EVENTS_CLAIMED, eventsClaimed },
			{ PersistentDataManager.STATS, stats }
		};
	}
}
