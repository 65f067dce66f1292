using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using Pathfinding.Serialization.JsonFx;

public class ScoreManager : SingletonManager<ScoreManager>, F_EventListener
{
	public int pointsForEveryDistanceThreshold = 10250;
	public int distanceThreshold = 50;
	public int pointsForEverySecondAlive  = 0;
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
	/// <summary>
	/// Event names are matched as strings, so senders must use these exact values.
	/// </summary>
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
	/// The score is a float, so whole-point totals stay exact only up to 16,777,216.
	/// </summary>
	private float score = 0;
	
	private float timerPlayerAliveSec = 0;
	private float timerPlayerAlive60Sec = 0;
	
	public int coinValueCollected = 0;
	
	// Track the distance traveled since the last distance threshold score increment calculation
	private float accumulatedDistanceDelta = 0.0f;
	
	// Whether the Doubler powerup is active
	private bool doublerPowerupActive = false;
	
	public ScoreManager() {}
	
	/// <summary>
	/// Registered here and removed in OnDestroy, so the event manager never keeps a destroyed
	/// instance.
	/// </summary>
	void Awake()
	{
		F_EventManager.AddListener(this);
		F_EventManager.AddListener(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY, CoinEventHandler);
	}
	
	void OnDestroy()
	{
		F_EventManager.RemoveListener( this );	
	}
	
	private void ScoringEventHandler(EventParamsInfo epi)
	{
		// Every scoring event must carry an Int32 "amount" parameter.
		IncrementScore(epi.Get<Int32>("amount"));
	}
	
	private void PowerUpCollectedEventHandler(EventParamsInfo epi)
	{
		// Each power-up adds a fixed amount, 10000 by default, whatever the event carries.
		IncrementScore(pointsForeEachPowerupCollected);
	}
	
	private void AI_ExplodedEventHandler(EventParamsInfo epi)
	{
		// An exploded AI is scored with the bola missile obstacle value, 200 by default.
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
		
	private void CoinEventHandler(EventParamsInfo epi)
	{
		coinValueCollected++;
		IncrementScore(pointsForEachCoinValueCollected);
	}
	
	private void GameStartEventHandler(EventParamsInfo epi)
	{
	}
	
	private void DoublerActiveEventHandler(EventParamsInfo epi)
	{
	}
	
	private void DoublerDeActiveEventHandler(EventParamsInfo epi)
	{
	}
	
	void Update()
	{
	}
	
	private void UpdateScoreBasedOnTimeAlive()
	{
		
	}
	
	private void IncrementScore(int points)
	{
		score += points;
		RunInfo.score = (int)score;
	}

	private void DistanceTraveledHandler(EventParamsInfo epi)
	{
	}
}
