using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Holds the user's audio and notification toggles and the first-play flag; the empty constructor
/// leaves every field at its default.
/// </summary>
public class Settings {

	/// <summary>
	/// Starts false on a new instance because the constructor assigns nothing.
	/// </summary>
	public bool					gameHasBeenPlayedBefore;

	public DashEnums.Toggle Music;
	public DashEnums.Toggle music
	{
		set
		{
			Music = value;
		}
	}

	public DashEnums.Toggle soundEffects;

	public DashEnums.Toggle friendNotifications;

	/// <summary>
	/// The sound and friend notification toggles, read and set as on or off.
	/// </summary>
	public bool backgroundMusicEnabled
	{
		get { return Music == DashEnums.Toggle.On; }
		set { Music = value ? DashEnums.Toggle.On : DashEnums.Toggle.Off; }
	}

	public bool soundEffectsEnabled
	{
		get { return soundEffects == DashEnums.Toggle.On; }
		set { soundEffects = value ? DashEnums.Toggle.On : DashEnums.Toggle.Off; }
	}

	public bool friendNotificationsEnabled
	{
		get { return friendNotifications == DashEnums.Toggle.On; }
		set { friendNotifications = value ? DashEnums.Toggle.On : DashEnums.Toggle.Off; }
	}

	/// <summary>
	/// The social connections as last saved, shown while their controllers are absent.
	/// </summary>
	public DashEnums.Toggle facebookConnection = DashEnums.Toggle.Off;
	public DashEnums.Toggle gameCenterConnection = DashEnums.Toggle.Off;
	public DashEnums.Toggle googlePlayConnection = DashEnums.Toggle.Off;
	public DashEnums.Toggle gameNotifications;

	public int					stars;
	public string				lastPlayedNode;
	public int					lastPlayedAttemptCount;
	public long					lastRefillTime;
	public string[]				gliderIngredientIds;
	public int[]				gliderIngredientValues;
	public string[]				gliderStatMods;
	public string[]				gliderUtilityMods;
	public int[]				gliderStatModUpgradeLevel;
	public string[]				equippedStatMods;
	public string[]				equippedUtilityMods;
	public string[]				pendingStoryRewardArray;
	public string[]				finishedStoryRewardArray;
	public string[]				dailyRewardIdArray;
	public int					videosRemaining;
	public DateTime				triggeredDialogsLastSeen;
	public DateTime				lastPlayedDateTime;
	public DateTime				lastChargeVideoView;
	public DateTime				challengeExpireTime;
	/// <summary>
	/// Empty on a new instance, so loading fills no slot until the array is given a length.
	/// </summary>
	public DateTime[]			dailyRewardTimeArray = new DateTime[0];
	public string[]				finalNodesForOutOfContent;
	/// <summary>
	/// Not saved: the level last picked in the tracks menu, and the kind of store purchase under
	/// way.
	/// </summary>
	public string				lastSelectLevelId;
	public DashTypes.PurchaseItem	IAPPurchaseType;

	public Settings()
	{	
	}

	/// <summary>
	/// The stored record: each field under the key PersistentDataManager reads it back from.
	/// </summary>
	public Dictionary<string, object> Serialize()
	{
		return new Dictionary<string, object>
		{
			{ PersistentDataManager.MUSIC, Music },
			{ PersistentDataManager.SOUND_EFFECTS, soundEffects },
			{ PersistentDataManager.FRIEND_NOTIFICATIONS, friendNotifications },
			{ PersistentDataManager.GAME_NOTIFICATIONS, gameNotifications },
			{ PersistentDataManager.STARS, stars },
			{ PersistentDataManager.LAST_PLAYED_NODE, lastPlayedNode },
			{ PersistentDataManager.LAST_PLAYED_ATTEMPT_COUNT, lastPlayedAttemptCount },
			{ PersistentDataManager.LAST_REFILL_TIME, lastRefillTime },
			{ PersistentDataManager.GLIDER_INGREDIENTS_IDS, gliderIngredientIds },
			{ PersistentDataManager.GLIDER_INGREDIENTS_VALUES, gliderIngredientValues },
			{ PersistentDataManager.GLIDER_STAT_MODS, gliderStatMods },
			{ PersistentDataManager.GLIDER_UTIL_MODS, gliderUtilityMods },
			{ PersistentDataManager.GLIDER_STAT_MOD_UPGRADE_LEVEL, gliderStatModUpgradeLevel },
			{ PersistentDataManager.EQUIPPED_STAT_MODS, equippedStatMods },
			{ PersistentDataManager.EQUIPPED_UTIL_MODS, equippedUtilityMods },
			{ PersistentDataManager.PENDING_STORY_REWARDS, pendingStoryRewardArray },
			{ PersistentDataManager.STORY_REWARDS, finishedStoryRewardArray },
			{ PersistentDataManager.DAILY_REWARD_IDS, dailyRewardIdArray },
			{ PersistentDataManager.DAILY_VIDEOS_REMAINING, videosRemaining },
			{ PersistentDataManager.TRIGGERED_DIALOGS, triggeredDialogsLastSeen },
			{ PersistentDataManager.LAST_PLAYED_DATE_TIME, lastPlayedDateTime },
			{ PersistentDataManager.LAST_CHARGE_VIDEO_VIEW, lastChargeVideoView },
			{ PersistentDataManager.CHALLENGE_EXPIRE_TIME, challengeExpireTime },
			{ PersistentDataManager.DAILY_REWARD_TIMES, dailyRewardTimeArray },
			{ PersistentDataManager.FINAL_NODES_FOR_OUT_OF_CONTENT, finalNodesForOutOfContent }
		};
	}

	/// <summary>
	/// Puts every field back to the value of a new instance.
	/// </summary>
	public void Clear()
	{
		Settings blank = new Settings();
		foreach (FieldInfo field in typeof(Settings).GetFields())
		{
			field.SetValue(this, field.GetValue(blank));
		}
	}
}
