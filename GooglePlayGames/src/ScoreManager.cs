/*
 * Keeps a race's running score from game events. Handlers bound in Awake turn coins, power-ups,
 * romper jumps, scoring events and distance into points, and Update adds points for time alive
 * while the race is in progress. Every award goes through IncrementScore, which doubles it while
 * the point doubler weapon is active and copies the total into RunInfo.score. A race start event
 * clears the score, counters, timers and distance for the new run.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using Pathfinding.Serialization.JsonFx;

public class ScoreManager : SingletonManager<ScoreManager>, F_EventListener
{
	/// <summary>
	/// With the defaults, every 50 units of distance earn 10250 points.
	/// </summary>
	public int pointsForEveryDistanceThreshold = 10250;
	/// <summary>
	/// A threshold of zero or less turns distance scoring off, because DistanceTraveledHandler
	/// needs it to be positive.
	/// </summary>
	public int distanceThreshold = 50;
	/// <summary>
	/// The default 0 gives nothing per second, so with the defaults time alive scores only through
	/// whole minutes.
	/// </summary>
	public int pointsForEverySecondAlive  = 0;
	/// <summary>
	/// Multiplied by the coin's value, so a coin worth 3 gives 150 points by default.
	/// </summary>
	public int pointsForEachCoinValueCollected = 50;
	public int pointsForEachMinuteAlive = 1000;
	
	// "Power-ups" in this case refers to objects with "PowerupRandomizerMgr.cs"
	public int pointsForeEachPowerupCollected = 10000;
	
	public int pointsForEachObstacleThrownWithBoost = 150;
	public int pointsForEachBreakerBroken = 150;
	
	public int pointsForEachRomperUsed  = 100;
	
	public int pointsForEachObstacleBrokenWithBolaMissile = 200;
	
	public int pointsForEachRaceWin = 150;
	
	//LightSpeed Falls
	public const string SCORING_EVENT = "SCORING_EVENT";
	public const string POWERUP_COLLECTED = "POWERUP_COLLECTED";
	public const string OBSTACLE_THROWN_BOLA_MISSILE = "OBSTACLE_THROWN_BOLA_MISSILE";
	public const string OBSTACLE_THROWN_BOOST = "OBSTACLE_THROWN_BOOST";
	public const string OBSTACLE_BREAKER_BROKEN = "OBSTACLE_BREAKER_BROKEN";
	public const string ROMPER_USED = "ROMPER_USED";

	public const string BONUS_AREA_COMPLETED = "BONUS_AREA_COMPLETED";
	
	public const string SAVEME_SPENT = "SAVEME_SPENT";
	public const string SAVEME_ADWATCHED = "SAVEME_ADWATCHED";

	public const string DISTANCE_TRAVELED = "DISTANCE_TRAVELED";

	public int pointsForEachBonusAreaCompleleted = 1000;
	
	public int pointsForEachLifeCrystalSpent = 500;
	
	/// <summary>
	/// Kept as a float and given to RunInfo.score cut down to an int after each award.
	/// </summary>
	private float score = 0;
	
	/// <summary>
	/// The two timers run on their own, and each keeps its remainder after an award so no part of a
	/// second is lost.
	/// </summary>
	private float timerPlayerAliveSec = 0;
	private float timerPlayerAlive60Sec = 0;
	
	public int coinValueCollected = 0;
	
	// Track the distance traveled since the last distance threshold score increment calculation
	private float accumulatedDistanceDelta = 0.0f;
	
	// Whether the Doubler powerup is active
	private bool doublerPowerupActive = false;
	
	public ScoreManager() {}
	
	void Awake()
	{
		// Binds each handler to its event name; the point doubler is followed through the weapon
		// activated and deactivated events.
		F_EventManager.AddListener(this);
		F_EventManager.AddListener(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY, CoinEventHandler);
		F_EventManager.AddListener(SCORING_EVENT, ScoringEventHandler);
		F_EventManager.AddListener(POWERUP_COLLECTED, PowerUpCollectedEventHandler);
		F_EventManager.AddListener(ROMPER_USED, RomperJumpEventHandler);
		F_EventManager.AddListener(DISTANCE_TRAVELED, DistanceTraveledHandler);
		F_EventManager.AddListener(GameManager.RACE_START, GameStartEventHandler);
		F_EventManager.AddListener(Weapon.ACTIVATED, DoublerActiveEventHandler);
		F_EventManager.AddListener(Weapon.DEACTIVATED, DoublerDeActiveEventHandler);
	}
	
	void OnDestroy()
	{
		F_EventManager.RemoveListener( this );	
	}
	
	private void ScoringEventHandler(EventParamsInfo epi)
	{
		// The amount goes through IncrementScore, so it too is doubled while the doubler is
		// active.
		IncrementScore(epi.Get<Int32>("amount"));
	}
	
	private void PowerUpCollectedEventHandler(EventParamsInfo epi)
	{
		IncrementScore(pointsForeEachPowerupCollected);
	}
	
	private void AI_ExplodedEventHandler(EventParamsInfo epi)
	{
		IncrementScore(pointsForEachObstacleBrokenWithBolaMissile);
	}
	
	private void PlayerWonRaceEventHandler(EventParamsInfo epi)
	{
		IncrementScore(pointsForEachRaceWin);
	}

	private void RomperJumpEventHandler(EventParamsInfo epi)
	{
		IncrementScore(pointsForEachRomperUsed);
	}
		
	/// <summary>
	/// The event carries the coin's value: the run's coins and score grow by it.
	/// </summary>
	private void CoinEventHandler(EventParamsInfo epi)
	{
		// For example, value 2 adds 100 points at 50 per coin value, or 200 under the doubler.
		int value = EventParamsInfo.GetInt(epi);
		coinValueCollected += value;
		RunInfo.coinsCollected = coinValueCollected;
		IncrementScore(pointsForEachCoinValueCollected * value);
	}
	
	/// <summary>
	/// A race starts a new run: its score, coins, timers and distance start from nothing.
	/// </summary>
	private void GameStartEventHandler(EventParamsInfo epi)
	{
		score = 0;
		coinValueCollected = 0;
		timerPlayerAliveSec = 0;
		timerPlayerAlive60Sec = 0;
		accumulatedDistanceDelta = 0;
		doublerPowerupActive = false;
		// RunInfo is cleared first, so the coin count and start time set next survive the clear.
		RunInfo.ClearRunInfo();
		RunInfo.coinsCollected = 0;
		RunInfo.timeAtStart = Time.time;
	}
	
	private void DoublerActiveEventHandler(EventParamsInfo epi)
	{
		// Only the point doubler changes the flag. The as cast gives null for a value that is not
		// a string, and null does not match the doubler's name.
		if (epi.value as string == DashConstants.POWERUP_POINT_DOUBLER)
			doublerPowerupActive = true;
	}
	
	private void DoublerDeActiveEventHandler(EventParamsInfo epi)
	{
		if (epi.value as string == DashConstants.POWERUP_POINT_DOUBLER)
			doublerPowerupActive = false;
	}
	
	void Update()
	{
		// Time alive counts only in the in-progress state, so time outside a running race adds
		// nothing.
		if (GameState.Instance.CurrentEventState == GameState.IN_PROGRESS)
			UpdateScoreBasedOnTimeAlive();
	}
	
	private void UpdateScoreBasedOnTimeAlive()
	{
		timerPlayerAliveSec += Time.deltaTime;
		timerPlayerAlive60Sec += Time.deltaTime;
		// The loops pay every whole second or minute that passed, even when one frame spans
		// several; a 2.5 s frame starting at 0 gives two second awards and leaves 0.5.
		while (timerPlayerAliveSec >= 1.0f)
		{
			timerPlayerAliveSec -= 1.0f;
			IncrementScore(pointsForEverySecondAlive);
		}
		while (timerPlayerAlive60Sec >= 60.0f)
		{
			timerPlayerAlive60Sec -= 60.0f;
			IncrementScore(pointsForEachMinuteAlive);
		}
	}
	
	private void IncrementScore(int points)
	{
		// Doubling happens when points are awarded, so points added before the doubler turned on
		// stay single.
		score += doublerPowerupActive ? points * 2 : points;
		RunInfo.score = (int)score;
	}

	/// <summary>
	/// The event carries the distance travelled since the last one; each full threshold scores.
	/// </summary>
	private void DistanceTraveledHandler(EventParamsInfo epi)
	{
		// For example, threshold 50, 30 already accumulated, then a delta of 130: 160 gives three
		// awards of 10250 and keeps 10.
		accumulatedDistanceDelta += (float)EventParamsInfo.GetDouble(epi);
		// The positive check stops a zero threshold from looping without end; such a threshold
		// only stores distance.
		while (distanceThreshold > 0 && accumulatedDistanceDelta >= distanceThreshold)
		{
			accumulatedDistanceDelta -= distanceThreshold;
			IncrementScore(pointsForEveryDistanceThreshold);
		}
	}
}
