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
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.localUser.Authenticate(LoginComplete);
#else
        // Game Center exists only on iOS: elsewhere the login is refused.
        LoginComplete(false);
#endif
    }

    public static void LoadFriends()
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.localUser.LoadFriends(GotFriends);
#else
        GotFriends(false);
#endif
    }
    #endregion
    
    #region Leaderboard support
    public static void LoadLeaderboard(string boardID, Action<UnityEngine.SocialPlatforms.IScore[]> boardsLoaded)
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.LoadScores(boardID, boardsLoaded);
#else
        boardsLoaded(new UnityEngine.SocialPlatforms.IScore[0]);
#endif
    }
    
    /// <summary>
    /// Submits the user's score.
    /// Server score is of type long, but supports other types by implicit conversion.
    /// </summary>
    /// 
    /// <param name="score">
    /// The score (either int, float, or long).
    /// </param>
    public static void ReportScore(int score, string boardID)
    {
        ReportScore((long)score, boardID);
    }
    
    public static void ReportScore(float score, string boardID)
    {
        ReportScore((long)score, boardID);
    }

    public static void ReportScore(long score, string boardID)
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.ReportScore(score, boardID, ReportScoreCallback);
#else
        ReportScoreCallback(false);
#endif
    }

    static void ReportScoreCallback(bool success)
    {
        Action reported = success ? reportedScoreEvent : reportScoreFailedEvent;
        if (reported != null)
            reported();
    }
    
    public static void OpenLeaderboards()
    {
        if (gcID == null)
        {
            if (needToLoginEvent != null)
                needToLoginEvent();
            return;
        }
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.ShowLeaderboardUI();
#endif
    }
    #endregion
    
    #region Achievement support
    /// <summary>
    /// Loads achievements from gamecenter
    /// </summary>
    public static void LoadAchievements()
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.LoadAchievements(Loaded);
#else
        Loaded(new UnityEngine.SocialPlatforms.IAchievement[0]);
#endif
    }
    
    /// <summary>
    /// Submit the achievement progress
    /// </summary>
    /// 
    /// <param name="achievementID">
    /// Gamecenter achievement ID for the trophy.
    /// </param>
    public static void ReportAchievement(string achievementID, float progress)
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.ReportProgress(achievementID, progress, AchievementReported);
#else
        AchievementReported(false);
#endif
    }

    public static void OpenAchievements()
    {
        if (gcID == null)
        {
            if (needToLoginEvent != null)
                needToLoginEvent();
            return;
        }
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.ShowAchievementsUI();
#endif
    }

    static void LoginComplete(bool success)
    {
        if (success)
        {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
            gcID = Social.localUser.id;
#endif
            if (loggedInEvent != null)
                loggedInEvent();
        }
        else
        {
            gcID = null;
            if (loginFailedEvent != null)
                loginFailedEvent();
        }
    }

    static void GotFriends(bool success)
    {
        if (!success)
        {
            if (loadFriendsFailedEvent != null)
                loadFriendsFailedEvent();
            return;
        }

        friends = new Dictionary<string, Friend>();
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        foreach (IUserProfile profile in Social.localUser.friends)
        {
            Friend friend = new Friend(profile.userName, profile.id, profile.image);
            friend.SetStatus(profile.state.ToString());
            friends[profile.id] = friend;
        }
#endif
        if (loadedFriendsEvent != null)
            loadedFriendsEvent();
    }

    static void Loaded(UnityEngine.SocialPlatforms.IAchievement[] _achievements)
    {
        achievements = _achievements;
        Action loaded = achievements != null && achievements.Length > 0 ? loadedAchievementsEvent : noAchievementsLoadedEvent;
        if (loaded != null)
            loaded();
    }

    static void AchievementReported(bool success)
    {
        Action reported = success ? achievementReportedEvent : achievementFailedToReportEvent;
        if (reported != null)
            reported();
    }
    #endregion
}
