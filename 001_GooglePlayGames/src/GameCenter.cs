using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
#endif

public class GameCenter
{
    #region Events
    public static event Action loggedInEvent;
    public static event Action loginFailedEvent;
    public static event Action loadedFriendsEvent;
    public static event Action loadFriendsFailedEvent;
    public static event Action loadedAchievementsEvent;
    public static event Action noAchievementsLoadedEvent;
    public static event Action reportedScoreEvent;
    public static event Action reportScoreFailedEvent;
    public static event Action achievementReportedEvent;
    public static event Action achievementFailedToReportEvent;
    public static event Action needToLoginEvent;
    #endregion
    
    #region Fields
    static Dictionary<string, Friend> friends;
    static UnityEngine.SocialPlatforms.IAchievement[] achievements;

    static string gcID = null;
    
    #endregion

    #region Login and Loading friend data
    public static void Login()
    { }

    public static void LoadFriends()
    { }
    #endregion
    
    #region Leaderboard support
    public static void LoadLeaderboard(string boardID, Action<UnityEngine.SocialPlatforms.IScore[]> boardsLoaded)
    { }
    
    /// <summary>
    /// Submits the user's score.
    /// Server score is of type long, but supports other types by implicit conversion.
    /// </summary>
    /// 
    /// <param name="score">
    /// The score (either int, float, or long).
    /// </param>
    public static void ReportScore(int score, string boardID)
    { }
    
    public static void ReportScore(float score, string boardID)
    {}

    public static void ReportScore(long score, string boardID)
    { }

    static void ReportScoreCallback(bool success)
    {}
    
    public static void OpenLeaderboards()
    { }
    #endregion
    
    #region Achievement support
    /// <summary>
    /// Loads achievements from gamecenter
    /// </summary>
    public static void LoadAchievements()
    { }
    
    /// <summary>
    /// Submit the achievement progress
    /// </summary>
    /// 
    /// <param name="achievementID">
    /// Gamecenter achievement ID for the trophy.
    /// </param>
    public static void ReportAchievement(string achievementID, float progress)
    { }

    public static void OpenAchievements()
    { }

    static void LoginComplete(bool success)
    {}

    static void GotFriends(bool success)
    {}

    static void Loaded(UnityEngine.SocialPlatforms.IAchievement[] _achievements)
    {}

    static void AchievementReported(bool success)
    {}
    #endregion
}
