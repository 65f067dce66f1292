/*
 * Serializable records that describe a dash before it starts: the racers, the level and its
 * context, the notification toggles, the audio settings and the node's energy cost. The
 * constructors fill in defaults (Singleplayer context at difficulty 1, both notifications on and
 * empty racer lists), so a record built with no arguments holds those values.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

// all the basic stuff to init a player and get ready for a dash
[System.Serializable]
public class GameSessionInit
{
	/// <summary>
	/// PLAYER_INDEX names the client slot in racerInits; AI racers fill the slots from 1 onwards.
	/// </summary>
	public const int PLAYER_INDEX = 0;
	public const int AI_STARTING_INDEX = 1;
	
	public List<RacerInit> racerInits; // racers[0] is '0', which we're using to mean "this client"
	public LevelInit levelInit;
	public NotificationsInit notificationsInit;
	public AudioInit audioInit;
	public int nodeEnergyCost;
}

[System.Serializable]
public class LevelInit
{
	public const int DEFAULT_DIFFICULTY = 1;
	
	public string level; // level the player will dash on
	public LevelContext levelContext; // single player, multiplayer, boss, etc
	public int nodeDifficulty; // singleplayer node difficulty
	
	
	public LevelInit ()
	{
		levelContext = LevelContext.Singleplayer;
		nodeDifficulty = DEFAULT_DIFFICULTY;
	}
	
	/// <summary>
	/// The default constructor runs first, so the context and difficulty defaults still apply.
	/// </summary>
	public LevelInit (string levelId) : this()
	{
		level = levelId;
	}
	
	public enum LevelContext
	{
		// match these priorities with TrackData.TrackContext
		Singleplayer = 0,
		Multiplayer = 1,
		DailyChallenge = 2,
		QualifyingRace = 3,
		Showcase = 4,
		Boss = 5,
		StoryMission = 6,
		ChallengeMission = 7,
		Arena = 8
	}
}

[System.Serializable]
public class NotificationsInit
{
	public DashEnums.Toggle friendNotifications;
	public DashEnums.Toggle gameNotifications;
	
	public NotificationsInit ()
	{
		friendNotifications = DashEnums.Toggle.On;
		gameNotifications = DashEnums.Toggle.On;
	}
	
	public NotificationsInit (DashEnums.Toggle friendNotifications, DashEnums.Toggle gameNotifications)
	{
		this.friendNotifications = friendNotifications;
		this.gameNotifications = gameNotifications;
	}
	
}


[System.Serializable]
public class RacerInit
{
	// racer (rider, costume, cosmetics, class, and glider)
	public bool isEnabled = true;
	public string riderId;
	public string costume;
	public string gliderId;
	public string paintJob;
	
	// level difficulty
	public int difficulty;

	// glider and power ups
	public int[] gliderUpgrades;
	public List<PlayerInfo.AbilityInfo> abilities;
	public int[] powerUpUpgrades;
	public int[] stats;

	// class ability
	public List<ClassAbility.AbilityTypes> characterClassAbilities;
	
	/// <summary>
	/// The lists start empty rather than null. The other constructors chain here and then overwrite
	/// the fields they are given.
	/// </summary>
	public RacerInit ()
	{
		difficulty = LevelInit.DEFAULT_DIFFICULTY;
		abilities = new List<PlayerInfo.AbilityInfo>();
		characterClassAbilities = new List<ClassAbility.AbilityTypes>();
	}
	
	/// <summary>
	/// Forwards to the full constructor with LevelInit.DEFAULT_DIFFICULTY filled in.
	/// </summary>
	public RacerInit (
		string character, 
		string costume,
		ClassAbility.AbilityTypes[] characterClassAbilities,
		string glider,
		string paintJob,
		int[] gliderUpgrades,
		int[] powerUpUpgrades) : this(character, costume, characterClassAbilities, glider, paintJob, LevelInit.DEFAULT_DIFFICULTY, gliderUpgrades, powerUpUpgrades)
	{
	}
	
	
	public RacerInit (
		string character, 
		string costume,
		ClassAbility.AbilityTypes[] characterClassAbilities,
		string glider,
		string paintJob,
		int difficulty,
		int[] gliderUpgrades,
		int[] powerUpUpgrades) : this()
	{
		riderId = character;
		this.costume = costume;
		// The abilities array is copied into a new list, so later changes to the caller's array do
		// not reach this racer; a null array throws here. The two upgrade arrays are kept as the
		// very arrays the caller passed.
		this.characterClassAbilities = new List<ClassAbility.AbilityTypes>(characterClassAbilities);
		gliderId = glider;
		this.paintJob = paintJob;
		this.difficulty = difficulty;
		this.gliderUpgrades = gliderUpgrades;
		this.powerUpUpgrades = powerUpUpgrades;
	}
}
