using System;
using UnityEngine;
using SimpleJSON;

public class DailyChallengeManager : SingletonManager<DailyChallengeManager>, F_EventListener 
{
	/// <summary>
	/// Marks "no position"; it sits below FIRST, which is 0.
	/// </summary>
	public const int 		INVALID_POSITION		= -1;
	
    public const int		FIRST					= 0;
    public const int		SECOND					= 1;
    public const int		THIRD					= 2;
    /// <summary>
    /// Number of placings; valid positions run from FIRST to MAX_PLACES - 1, that is 0 to 2.
    /// </summary>
    public const int		MAX_PLACES				= 3;

	/// <summary>
	/// These keys are not the same strings as MissionReward's (for example "lifeCrystal" against
	/// "crystals", "unlockRider" against "unlock_rider"), so the two sets can't be swapped.
	/// </summary>
	public const string		COMPLETED_DAILY_CHALLENGE = "eventCompletedDailyChallenge";
	public const string		DAILY_CHALLENGE_PLACE = "place";
	public const string		DAILY_CHALLENGE_EXP = "exp";
	public const string		DAILY_CHALLENGE_COINS = "coins";
	public const string		DAILY_CHALLENGE_LIFE_CRYSTALS = "lifeCrystal";
	public const string		DAILY_CHALLENGE_UNLOCK_RIDER = "unlockRider";
    public const string		DAILY_CHALLENGE_MAX_RIDER = "maxRider";
    public const string		DAILY_CHALLENGE_GLIDER_PART = "gliderPart";
	public const string		DAILY_CHALLENGE_MYSTERY_BOX = "mysteryBox";
	public const string		DAILY_CHALLENGE_SUPER_MYSTERY_BOX = "superMysteryBox";
	public const string		DAILY_CHALLENGE_SCORE_MULTIPLIER = "scoreMultiplier";

	private bool							dailyChallengeInited = false;
    private bool							hasDailyChallengeExpired = false;

	/// <summary>
	/// Holds INVALID_POSITION until a race position is set.
	/// </summary>
	public int								VolatilePositionInDailyRace = INVALID_POSITION;

	public bool								IsLoaded = false;
	/// <summary>
	/// Saving is deferred: it is flagged here and written from Update.
	/// </summary>
	private bool							isSaveNeeded = false;
	
	private MissionReward					pendingReward = null;
	private string[]						dailyRaceZoneNames;

	protected override void Awake()
	{	
    }
	
	public void ClearPendingReward()
	{
		// Discards the pending reward by dropping the reference.
		pendingReward = null;
	}

	private void Update()
	{
		if (isSaveNeeded )
		{
			// Checked every frame; SaveIfNotInGameplay skips the write while a run is playing.
			SaveIfNotInGameplay();
		}
    }

    #region Data_Model
    private DateTime currentDayStartTime { set { } }
    private DateTime nextDayStartTime { set { } }

    private int currentStreakDay { set { } }
    private int completedStreakDays { set { } }
    private int positionInDailyRace { set { } }
	#endregion

    //triggers when the player leaves the execution state
    public void ResetTimerForNewDailyChallenge()
    {
		// Resetting the timer re-initialises the daily race through ResetDailyChallenges and
		// InitDailyRace.
		ResetDailyChallenges();
    }

	private void ResetDailyChallenges()
	{
		InitDailyRace();
	}
	
	/// <summary>
	/// Same rule as MissionManager.SaveIfNotInGameplay; this class has its own copy because it
	/// derives from SingletonManager, not MissionManager.
	/// </summary>
	protected void SaveIfNotInGameplay()
	{
		// No save happens when there is no DashGameManager instance either, not only during play.
		if( DashGameManager.instance && DashGameManager.instance.IsPlaying == false )
		{
			PersistentDataManager.Save();
		}
	}
	
	public void AddChallenge(int day, int place, MissionReward reward, TimeSpan resetTime)
	{
    }
    public void DebugWinRace()
    {
    }
	
	public void InitDailyRace()
	{
		
	}
	
	public void ClearDailyRaceInit()
	{
    }

    #region Race_Event_Handlers
    private void OnWinRace(EventParamsInfo epi)
    {
    }

    private void OnLoseRace(EventParamsInfo epi)
    {
    }

    private void OnRaceStart(EventParamsInfo epi)
    {
    }

    private void OnCompleteRace(int position) 
    {
    }
    #endregion

    public void GiveReward() 
    {
	}
}
