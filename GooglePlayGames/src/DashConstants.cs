/*
 * Gathers the game's shared fixed values in one static class: build and bundle strings, gameplay
 * thresholds, event names passed through F_EventManager, perk, power-up and ability names, and
 * enums for sounds, store tracking, themes and music. Callers compare against these strings and
 * cast the enums to int. A changed string therefore changes what matches, and a reordered enum
 * member changes the number that is stored or sent.
 */
using UnityEngine;
 
public static class DashConstants 
{
	#region properties
	/// <summary>
	/// Being static readonly rather than const, this is read at run time instead of being copied
	/// into callers; with no static constructor in this class, it stays 0.
	/// </summary>
	public static readonly int 	SOUND_ENUM_LENGTH				= 0;
	#endregion

	#region public
	public const string 	BUILD_VERSION 					= "0.9.8";
	public const string 	BUNDLE_VERSION 					= "1.1.2";
	public const int		BUNDLE_VERSION_CODE				= 1;
	public const string 	DEV_BUNDLE_IDENTIFIER 			= "com.examplestudio.spdash";
	public const string 	DEV_SCRIPTING_SYMBOLS 			= "";
	public const string 	PROD_BUNDLE_IDENTIFIER 			= "com.roviostars.spdash";
	public const string 	PROD_SCRIPTING_SYMBOLS 			= "PRODUCTION_BUILD";	
	public const int 		COMPLETED_NODES_TUTORIAL_THRESHOLD = 2;	
	public const int 		COMPLETED_NODES_REVIVE_THRESHOLD = 1;	
	public const string 	BUNDLE_IDENTIFIER 				= "com.roviostars.spdash";
	public const string 	APPLE_STORE_ID 					= "YOUR_APPLE_STORE_ID";
	public const string 	PLAYER 							= "Player";
	public const string 	AI 								= "AI";
	public const string 	BOSS 							= "Boss";
	public const string 	REMOTE 							= "Remote";
	public const string 	TUTORIAL 						= "Tutorial";
	public const string 	DEFAULT_COSTUME 				= "A";
	public const string 	DEFAULT_PAINT_JOB 				= "A";
	public const string 	FACEBOOK 						= "Facebook";
	public const string 	TWITTER 						= "Twitter";
	public const string 	EVERPLAY 						= "Everplay";
	public const string 	CLOSE_BUTTON 					= "closebutton";
	public const string 	NO_EPISODE 						= "";
	public const string 	LANE 							= "lane";
	public const string 	AD_X_CLIENT_ID 					= "YOUR_ADX_CLIENT_ID";
	
	public const int 		INVALID_INDEX 					= -1;
	public const int 		MAX_CHALLENGE_INDEX				= 2;	
	
	public const string 	NO_PARAMETER 					= "";
	
	public const string 	DESIGN_GAME_OBJECT_NAME			= "design";
	
	public const int		FATHOM_GAMES_TWITTER_ID			= 308335300;
	
	public const string 	APP_ATTRIBUTION_URL_SCHEME 		= "YOUR_ADX_URL_SCHEME";
	
	// Tracking
	public const string 	APP42_APP_NAME 					= "SkyPunksDash";
	public const string 	APP42_API_KEY 					= "YOUR_APP42_API_KEY";
	public const string 	APP42_SECRET_KEY 				= "YOUR_APP42_SECRET_KEY";
	
	public const string		COIN_SPLITTER					= "CoinSplitter";
	
	public const string		WHILE_RACING					= "WhileRacing";
	
	/// <summary>
	/// The location that tracking calls report.
	/// </summary>
	public const string		TRACKER_PATH					= "Dash";
	#endregion
	
	#region events
	/// <summary>
	/// The two character bars run Init on these selection events, and CharacterUpgradeBar also
	/// expects a "characterDefinition" parameter with them.
	/// </summary>
	public const string 	CHARACTER_SELECTED 				= "CharacterSelected";
	public const string 	GLIDER_SELECTED 				= "GliderSelected";
	public const string 	GLIDER_PURCHASED 				= "GliderPurchased";
	public const string 	GLIDER_JUMP 					= "GliderJump";
	public const string 	GLIDER_DESTROYED 				= "GliderDestroyed";
	public const string 	GLIDER_TAKE_DAMAGE 				= "GliderTakeDamage";
	public const string 	HIGHSCORE_SPREAD 				= "HighscoreSpread";
	/// <summary>
	/// Takes its value from F_Event.LEVEL_END, so the two names always compare equal.
	/// </summary>
	public const string 	LEVEL_END 						= F_Event.LEVEL_END;
	#endregion
	
	#region perk
	public const string 	PERK_ATTACKER_STRING 			= "Attacker";
	public const string 	PERK_DEFENDER_STRING 			= "Defender";
	public const string 	PERK_COLLECTOR_STRING 			= "Collector";
	public const string 	PERK_JUMPER_STRING 				= "Jumper";
	public const string 	PERK_LUCK_STRING 				= "Luck";
	public const string 	PERK_SPEEDSTER_STRING 			= "Speedster";
	public const string 	PERK_SUPERSTAR_STRING			= "SuperStar";
	
	// powerups
	public const string 	PERK_BREAKER_STRING 			= "Breaker";
	public const string 	PERK_MAGNET_STRING 				= "Magnet";
	public const string 	PERK_EARTH_CRYSTAL_STRING 		= "EarthCrystal";
	public const string 	PERK_COIN_SPLITTER_STRING 		= "CoinSplitter";
	public const string 	PERK_WIND_CRYSTAL_STRING 		= "WindCrystal";
	public const string 	PERK_DEATH_CRYSTAL_STRING 		= "DeathCrystal";
	
	// upgrade perks
	public const string 	PERK_TOP_SPEED_STRING 			= "TopSpeed";
	public const string 	PERK_BOOST_CHARGE_STRING 		= "BoostCharge";
	public const string 	PERK_STUN_RESIST_STRING 		= "StunResist";
	public const string 	PERK_FREE_REVIVE_STRING 		= "FreeRevive";
	public const string 	PERK_EXTRA_LIVES_STRING 		= "ExtraLives";
	public const string 	PERK_BONUS_COINS_STRING 		= "BonusCoins";
	public const string 	REPAIR_KIT_UPGRADE_STRING 		= "powerup_repair";
	public const string 	PERK_STOCK_STRING 				= "Stock";
	#endregion
	
	#region power up
	public const string 	POWERUP_WIND_CRYSTAL 			= "WindCrystal";
	public const string 	POWERUP_EARTH_CRYSTAL 			= "EarthCrystal";
	public const string 	POWERUP_COIN_SPLITTER 			= "CoinSplitter";
	public const string 	POWERUP_DEFENDER 				= "Defender";
	public const string 	POWERUP_MAGNET 					= "Magnet";
	public const string 	POWERUP_POINT_DOUBLER 			= "PointDoubler";
	#endregion
	
	#region ability
	public const string 	ABILITY_ATTACK 					= "Attack";
	public const string 	ABILITY_BOOST 					= "Boost";
	public const string 	ABILITY_BOLA 					= "Bola";
	/// <summary>
	/// Shares the text "Magnet" with PERK_MAGNET_STRING and POWERUP_MAGNET.
	/// </summary>
	public const string 	ABILITY_MAGNET 					= "Magnet";
	#endregion
	
	#region Hero
	public const string 	HERO_OBSTACLE_TYPE 				= "Hero";
	#endregion
	
	#region enums
	/// <summary>
	/// Only Default has an explicit value; the rest count up by one in listed order (Waterfall 1,
	/// SmallSplash 2). Inserting a member renumbers everything after it.
	/// </summary>
	public enum Sound
	{
		Default = 0,
		
		// First level sounds
		Waterfall,
		SmallSplash,
		LargeSplash,
		RunningRiver,
		Thorns,
		Landslide,
		
		// Level_B sounds
		Sawblade,
		Logdrop,
		LogRoll,
		LogDuck,
		LoggerLoop,
		RollingSawBlade,
		
		// Level C boss sounds
		LaserBeamLoop,
		PlantSnap, 
		TRBossLoop,
		
		// LevelD sounds 
		Boulder ,
		Worm ,
		WormRoar ,
		ChickenLoop ,
		
		
		// LevelE sounds
		GateBoostOn ,
		GateLoop ,
		LaserInstigate ,
		LogJump,
		RockSlideInstigate ,
		PortalThru ,
		FireLoop ,
		AcidPipe ,
		BoulderRollLoop ,
		
		// LevelF
		BullBoarHooves01,
		BullBoarHooves02,
		BullBoarHooves03,
		BullBoarHooves04,
		BullBoarSingle01,
		BullBoarSingle02,
		BullBoarSingle03,
		BullBoarStampedeLoop,
		LavaGeyser01,
		LavaGeyser02,
		AcidBoulderLaunch,
		AcidBoulderLand,
		Drill,
		WaterLogLoop,
		LavaFacetLoop,
		BullBoarFart01,
		BullBoarFart02,
		BullBoarFart03,
		BullBoarFart04,
		FlameFacetLoop,
		WurmTunnelDive,
		CrowdAnticipatoryLoop,
		FanbladesLoop,
		TownGateClose,
		RomperHum,
		TriggerHit,
		EarthquakeLoop,
	}

	public enum UsedIn
	{
		GliderPanel,
		CostumePanel,
		Menu,
		Mission,
		Store,
	}
	
	/// <summary>
	/// The first five members mirror UsedIn at the same numbers, 0 to 4; RunCompleted adds 5.
	/// </summary>
	public enum GainedFrom
	{
		GliderPanel,
		CostumePanel,
		Menu,
		Mission,
		Store,
		RunCompleted,
	}
	
	public enum Theme
	{
		Default,
		A,
		B,
		C,
		D,
	}
	
	public enum Availability
	{
		Locked,
		JustUnlocked, 
		Unlocked, 
	}
	
	/// <summary>
	/// Cast to int in tracking calls such as DailyRewardManager's, where BuyCurrency is sent as 6;
	/// reordering changes the reported numbers.
	/// </summary>
	public enum TypeOfUse
	{
		BuyGlider = 0,
		BuyUpgrade,
		BuyCostume,
		BuyCharacter,
		BuyTrack,
		SkipMission,
		BuyCurrency,
		BuyBoost
	}
	
	public enum TypeOfItem 
	{
		Rider = 0,
		MaxRider,
		Glider,
		GliderUpgrade,
		RiderPart,
		GliderPart,
		Costume,
		Coins,
		LifeCrystals,
		Currency,
		TrackUnlock,
		TrackRent,
		SkipEasy,
		SkipMedium,
		SkipHard,
		AbilityRecharge,
		Luck,
		Charm,
		HeadStart,
		Magnet,
		ScoreDoubler,
		CoinSplitter,
		Boost,
		IAPCurrency,
		AbilityLevel,
		PowerupLevel,
		AbilityUse,
		Bundle
	}
	
	/// <summary>
	/// Also sent as an int: Quest, used by the daily reward tracking, is 5.
	/// </summary>
	public enum TypeOfGain
	{
        LootedInGame = 0,
		CoinPurchase,
		LifeCrystalPurchase,
		Social,
		Achievement,
		Quest,
		IAP,
		Bundle,
		Purchased,
		MysteryBoxReward,
		LevelUpReward,
	}
	
	/// <summary>
	/// Each area takes a block of a thousand, with the low digits picking the variant
	/// (ShiftingSandsRace is 4001). A new member without an explicit value would take the previous
	/// value plus one, so give it an explicit value inside its area's block.
	/// </summary>
	public enum BackgroundMusic
	{
		Hanger = 0,
		SummaryScreen = 1,
		PinePointDefault = 1000,
		PinePointRace = 1001,
		TopplingReedsDefault = 2000,
		TopplingReedsRace = 2001,
		BendingGrasslandsDefault = 3000,
		BendingGrasslandsCave = 3001,
		BengingGrasslandsRace = 3002,
		BengingGrasslandsBoss = 3003,
		ShiftingSandsDefault = 4000,
		ShiftingSandsRace = 4001,
		ThePeaksDefault = 5000,
	}
	#endregion
}
