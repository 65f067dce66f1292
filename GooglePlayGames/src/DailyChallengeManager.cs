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
	/// <summary>
	/// The streak's days by their number, from the stat data (AddChallenge).
	/// </summary>
	private System.Collections.Generic.Dictionary<int, DailyChallenge> dailyChallenges = new System.Collections.Generic.Dictionary<int, DailyChallenge>();

	protected override void Awake()
	{	
		base.Awake();
		F_Event.RegisterEventListener(GameManager.RACE_START, this, OnRaceStart);
		F_Event.RegisterEventListener(HighScore_FinishLine.FINISH_LINE_EVENT, this, OnWinRace);
		F_Event.RegisterEventListener(RaceManager.FIELD_FINISHED_EVENT, this, OnLoseRace);
    }

	protected override void OnDestroy()
	{
		base.OnDestroy();
		F_Event.RemoveListener(this);
	}

	/// <summary>
	/// The number of days in a streak, and one day's challenge (null for a day not in the data).
	/// </summary>
	public int StreakDayCount
	{
		get { return dailyChallenges.Count; }
	}

	public DailyChallenge GetChallenge(int day)
	{
		DailyChallenge challenge;
		return dailyChallenges.TryGetValue(day, out challenge) ? challenge : null;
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
    // Written to the save: the next day starts a day after the current one.
    private DateTime currentDayStartTime { set { nextDayStartTime = value.AddDays(1); } }
    private DateTime nextDayStartTime { set { PlayerInfo.Instance.nextDailyChallengeStartDate = value; isSaveNeeded = true; } }

    private int currentStreakDay { set { PlayerInfo.Instance.dailyChallengeLevel = value; isSaveNeeded = true; } }
    private int completedStreakDays { set { PlayerInfo.Instance.completedDailyRaces = value; isSaveNeeded = true; } }
    private int positionInDailyRace { set { PlayerInfo.Instance.positionInDailyRace = value; isSaveNeeded = true; } }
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
			isSaveNeeded = false;
		}
	}
	
	/// <summary>
	/// Adds the reward of a place on a streak day (days count from 1).
	/// </summary>
	public void AddChallenge(int day, int place, MissionReward reward, TimeSpan resetTime)
	{
		DailyChallenge challenge;
		if (!dailyChallenges.TryGetValue(day, out challenge))
		{
			challenge = new DailyChallenge();
			challenge.streakDay = day;
			challenge.reward = new MissionReward[MAX_PLACES];
			dailyChallenges[day] = challenge;
		}
		challenge.resetTime = resetTime;
		challenge.reward[place] = reward;
    }
    public void DebugWinRace()
    {
		OnCompleteRace(FIRST);
    }
	
	/// <summary>
	/// Sets up today's daily race. On a new day the streak goes on from a day won the day before,
	/// and starts again from its first day after a day missed, lost or the streak's last.
	/// </summary>
	public void InitDailyRace()
	{
		PlayerInfo player = PlayerInfo.Instance;
		DateTime now = DateTime.Now;
		if (now >= player.nextDailyChallengeStartDate)
		{
			bool wonLastDay = player.completedDailyRaces > player.dailyChallengeLevel;
			bool missedADay = now >= player.nextDailyChallengeStartDate.AddDays(1);
			hasDailyChallengeExpired = missedADay || !wonLastDay;
			int today = player.completedDailyRaces;
			if (hasDailyChallengeExpired || today >= dailyChallenges.Count)
			{
				today = 0;
				completedStreakDays = 0;
			}
			currentStreakDay = today;
			positionInDailyRace = INVALID_POSITION;
			ClearPendingReward();

			// The day starts at the reset time of the streak's day.
			DailyChallenge challenge = GetChallenge(today + 1);
			DateTime dayStart = now.Date + (challenge != null ? challenge.resetTime : TimeSpan.Zero);
			currentDayStartTime = dayStart > now ? dayStart.AddDays(-1) : dayStart;
		}
		VolatilePositionInDailyRace = player.positionInDailyRace;
		dailyChallengeInited = true;
		IsLoaded = true;
	}
	
	public void ClearDailyRaceInit()
	{
		dailyChallengeInited = false;
		VolatilePositionInDailyRace = INVALID_POSITION;
    }

    #region Race_Event_Handlers
    private void OnWinRace(EventParamsInfo epi)
    {
		OnCompleteRace(epi.value is int ? (int)epi.value : FIRST);
    }

    private void OnLoseRace(EventParamsInfo epi)
    {
		OnCompleteRace(MAX_PLACES);
    }

    private void OnRaceStart(EventParamsInfo epi)
    {
		InitDailyRace();
		VolatilePositionInDailyRace = INVALID_POSITION;
    }

    /// <summary>
    /// The day's first race counts: a place on the podium completes the streak's day and holds
    /// its reward until GiveReward; a place below it completes nothing.
    /// </summary>
    private void OnCompleteRace(int position) 
    {
		if (!dailyChallengeInited)
		{
			InitDailyRace();
		}
		PlayerInfo player = PlayerInfo.Instance;
		if (player.positionInDailyRace != INVALID_POSITION)
		{
			return;
		}
		VolatilePositionInDailyRace = position;
		positionInDailyRace = position;
		if (position >= FIRST && position < MAX_PLACES)
		{
			int day = player.dailyChallengeLevel + 1;
			completedStreakDays = day;
			DailyChallenge challenge = GetChallenge(day);
			if (challenge != null)
			{
				pendingReward = challenge.reward[position];
			}
			F_Event.DispatchEvent(COMPLETED_DAILY_CHALLENGE, new EventParamsInfo(day).Add(DAILY_CHALLENGE_PLACE, position));
		}
    }
    #endregion

    /// <summary>
    /// Pays the reward the day's race won, once, and saves it.
    /// </summary>
    public void GiveReward() 
    {
		if (pendingReward == null)
		{
			return;
		}
		MissionManager<GeneralMissionManager>.GiveSetReward(pendingReward);
		ClearPendingReward();
		PersistentDataManager.Save();
	}
}
