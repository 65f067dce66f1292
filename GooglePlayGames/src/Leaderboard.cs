using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System;
using System.Linq;

using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.util;
using com.shephertz.app42.paas.sdk.csharp.game;

using Pathfinding.Serialization.JsonFx;

/// <summary>
/// Entry point for leaderboard requests. Each call builds a fresh App42 service and a callback
/// object that carries the caller's state, so results arrive later through callbacks rather than as
/// return values.
/// </summary>
public class LeaderboardManager : MonoBehaviour {
        
    // Need to increment this value if you want to make a new table
    public const string LEADERBOARDDATACOLLECTION = "LeaderboardsAdditionalData4";
    /// <summary>
    /// Keys of the extra data that LastScoreCallback attaches when it updates an existing score.
    /// </summary>
    public const string USERDISPLAYNAMEFIELD = "userDisplayName";
    public const string ISFACEBOOKUSERFIELD = "isFacebookUser";


    private const string DEFAULTUSERNAMEKEY = "string_leaderboard_default_name";

    /// <summary>
    /// Set in Start, and the last instance to start wins. It stays null until then, and
    /// FindUserInListCallback reaches it through this field.
    /// </summary>
    public static LeaderboardManager self;
    public List<Texture2D> UserDefaultIcons;

    /// <summary>
    /// Written only by AroundMeRankingCallback when it has to pad a short page.
    /// </summary>
    public List<LeaderboardItem> LeaderboardResults;

	// Use this to set up leaderboard data and such
	void Start () {
        self = this;
	}
	
    /// <summary>
    /// Saving takes two requests: the game is looked up by name first, and LastScoreCallback does
    /// the actual save once the game is found. The arguments are copied onto the callback because
    /// it runs after this method returns.
    /// </summary>
    public void SaveUserScore ( string LeaderboardId, string UserId, string userDisplayName, bool isFacebookUser, double Score )
    {
        LastScoreCallback lsc = new LastScoreCallback();

        lsc.LeaderboardId = LeaderboardId;
        lsc.UserId = UserId;
        lsc.userDisplayName = userDisplayName;
        lsc.isFacebookUser = isFacebookUser;
        lsc.Score = Score;

        App42GameService gameService = App42GameService.newInstance();
        gameService.GetAllGamesByName("quest-the-game", lsc);
    }

    /// <summary>
    /// Starts at offset 0, so the reported ranks are the ranks the service returns.
    /// </summary>
    public void GetTopRankings ( string leaderboardId, string UserId, int maxUsers = 20, Action<List<LeaderboardItem>> OnSuccessCallback = null, Action OnFailureCallback = null )
    {
        GetTopRankingsWithOffset(leaderboardId, UserId, 0, maxUsers, OnSuccessCallback, OnFailureCallback);
    }

    /// <summary>
    /// friends must not be null, because ToArray throws on a null source. The request covers the
    /// first 20 entries, limited to these user ids, and the offset stays 0.
    /// </summary>
    public void GetTopRankingsFacebookFriends(string leaderboardId, string UserId, IList<string> friends, Action<List<LeaderboardItem>> OnSuccessCallback = null, Action OnFailureCallback = null)
    {
        TopRankingsCallBack fblc = new TopRankingsCallBack();
        fblc.OnSuccessExternalCallback = OnSuccessCallback;
        fblc.OnFailureExternalCallback = OnFailureCallback;
        fblc.UserId = UserId;
        fblc.isFacebookFriendsList = true;

        App42GameService gameService = App42GameService.newInstance();
        gameService.GetLeaderboardByGamenameUsersWithSorting("quest-the-game", leaderboardId, 0, 20, fblc, friends.ToArray());
        
    }

    /// <summary>
    /// Takes two round trips: the player's rank first, then a page starting 10 places above it.
    /// </summary>
    public void GetTopRankingsAroundMe(string leaderboardId, string UserId, int maxUsers = 20, Action<List<LeaderboardItem>> OnSuccessCallback = null, Action OnFailureCallback = null)
    {
        GetUserRanking(leaderboardId, UserId,
            (rankingItem) =>
            {
                AroundMeRankingCallback tk = new AroundMeRankingCallback();

                tk.OnSuccessCallback = OnSuccessCallback;
                tk.OnFailureCallback = OnFailureCallback;

                tk.UserId = UserId;

                tk.leaderboardId = leaderboardId;
                // GetUserRank reports 1-based ranks, so rank 35 gives offset 25 and rank 4 gives
                // offset -6. AroundMeRankingCallback treats a negative offset as a page cut short
                // at the top.
                tk.offset = rankingItem.ranking - 10;
                tk.maxUsers = 20;

                App42GameService gameService = App42GameService.newInstance();
                gameService.GetLeaderboardByGamenameTopper("quest-the-game", leaderboardId, rankingItem.ranking - 10, tk);
            },
            OnFailureCallback);
    }

    /// <summary>
    /// The request asks for maxUsers rows. The offset is not sent with it: TopRankingsCallBack
    /// adds it to every rank the service returns.
    /// </summary>
    public void GetTopRankingsWithOffset(string leaderboardId, string UserId, int offset, int maxUsers = 20, Action<List<LeaderboardItem>> OnSuccessCallback = null, Action OnFailureCallback = null)
    {
        TopRankingsCallBack fblc = new TopRankingsCallBack();
        fblc.OnSuccessExternalCallback = OnSuccessCallback;
        fblc.OnFailureExternalCallback = OnFailureCallback;
        fblc.UserId = UserId;
        fblc.offset = offset;

        App42GameService gameService = App42GameService.newInstance();
        gameService.GetLeaderboardByGamenameTopper("quest-the-game", leaderboardId, maxUsers, fblc);
    }

    /// <summary>
    /// What is kept of a ranked user: the service keeps only the score under the user's id, so
    /// the user is named by that id, with no character or social ids.
    /// </summary>
    public UserData GetTopRankingsDatum(string playerId)
    {
        UserData data = new UserData();
        data.UserName = playerId;
        return data;
    }

    /// <summary>
    /// Facebook friends are known only once the player signs in to Facebook, which the
    /// leaderboards do not do, so nobody is a friend here.
    /// </summary>
    public bool IsFacebookFriend(string facebookId)
    {
        return false;
    }

    /// <summary>
    /// A user ranked in a leaderboard has entered it.
    /// </summary>
    public bool GetEnteredStatusForUserInLeaderboard(string playerId, string leaderboardId)
    {
        return true;
    }

    public void GetUserRanking(string leaderboardID, string UserId, Action<RankingItem> OnSuccessCallback, Action OnFailureCallback = null)
    {
        GetUserRank grLC = new GetUserRank();
        grLC.OnSuccessExternalCallback = OnSuccessCallback;
        grLC.OnFailureExternalCallback = OnFailureCallback;
        grLC.LeaderboardId = leaderboardID;

        App42GameService gameService = App42GameService.newInstance();
        gameService.GetLeaderboardByGamenameForUser("quest-the-game", leaderboardID, UserId, grLC);
    }

    /// <summary>
    /// The success callback gets the device clock in UTC right away. The timer service reply is
    /// only logged, and a failure can reach OnFailureCallback after success has already been
    /// reported.
    /// </summary>
    public void GetServerTime(Action<DateTime> OnSuccessCallback = null, Action OnFailureCallback = null)
    {
        TimerCallback tcb = new TimerCallback();
        tcb.OnFailureCallback = OnFailureCallback;
        App42TimerService timerService = App42TimerService.newInstance();
        timerService.GetCurrentTime(tcb);

        // A null OnSuccessCallback, or one that throws, ends up here and is only logged.
        try
        {
            OnSuccessCallback(DateTime.Now.ToUniversalTime());
        }
        catch (Exception e)
        {
            Debug.Log("Error in calling OnSuccessCallback in LeaderboardManager.GetServerTime - " + e.Message);
        }
    }
}

/// <summary>
/// Last step of the save chain. It only logs the stored scores.
/// </summary>
public class SaveScoreCallBack : App42CallBack {

    public void OnSuccess(object response)
    {

        Scores scoreReceived = (Scores)response;

        if(scoreReceived != null){
            Debug.Log("user Name" + scoreReceived.GetUserName());
            Debug.Log("game Name" + scoreReceived.GetGameName());
            IList<Score> scoreList =  scoreReceived.GetScoreList();
            foreach(Score score in scoreList) {
                Debug.Log("value"+ score.GetValue());
                Debug.Log("created on"+ score.GetCreatedOn());
            }
        }

    }

    public void OnException(Exception e)
    {
        if(e is App42BadParameterException)
        {
            App42BadParameterException me = (App42BadParameterException)e;
            Debug.Log("BAD_PARAMETER_EXCEPTION"+ me.GetReason());
        }
        else
        {
            Debug.Log("Reason"+ e.Message);
        }
    }
}

/// <summary>
/// Holds the save arguments until the game lookup answers.
/// </summary>
public class LastScoreCallback : App42CallBack {

    public string LeaderboardId;
    public string UserId;
    public string userDisplayName;
    public bool isFacebookUser;
    public double Score;

    public void OnSuccess(object response)
    {

        GameResponse gameResponse = (GameResponse) response;
        ArrayList games = gameResponse.GetGameList();

        // With no matching game nothing is saved and the caller gets no signal.
        if (games.Count == 0)
        {
            Debug.Log("Game not found for this Score Value ");
        }
        else
        {
            Game game = (Game)games[0];

            //Update Score
            App42GameService gameService1 = App42GameService.newInstance();
            SaveScoreCallBack callback1 = new SaveScoreCallBack();
            // This save and the last-score request below are sent independently, so either may
            // complete first.
            gameService1.SaveUserScore(game.GetName(), UserId, Score, callback1);

            Debug.Log("Trying to save user score");

            // Update Lastscore

                SaveScoreCallBack callback2 = new SaveScoreCallBack();
                // With no previous score, the score is added without the display-name data.
                // Otherwise the update carries the display name and the Facebook flag.
                Scores lastScore = gameResponse.GetLastScore();

                //If there is no "score" collection, make one
                if(lastScore == null) {
                    App42GameService gameService2 = App42GameService.newInstance();
                    gameService2.AddUserScore(game.GetName(), UserId, LeaderboardId, Score, callback2);
                }

                // Otherwise, update the last score
                else {
                    App42GameService gameService3 = App42GameService.newInstance();

                    // Based On Collection
                    // To make a new data collection table, create a new class below this one, copy
                    // this current code inside OnSuccess, and then change the value of LEADERBOARDDATACOLLECTION
                    DataCollection currentCollection;
                    currentCollection = new DataCollection();
                    currentCollection.Put(LeaderboardManager.USERDISPLAYNAMEFIELD, userDisplayName);
                    currentCollection.Put(LeaderboardManager.ISFACEBOOKUSERFIELD, isFacebookUser);

                    gameService3.UpdateUserScoreList(game.GetName(), UserId, LeaderboardId, Score, currentCollection, callback2);
                }

        }

    }

    public void OnException(Exception e)
    {
        if(e is App42BadParameterException){
          App42BadParameterException me =(App42BadParameterException)e;
          Debug.Log("BAD_PARAMETER_EXCEPTION"+ me.GetReason());
        }else{
            Debug.Log("Reason"+ e.Message);
        }

    }
}

/// <summary>
/// Resolves one user's rank and passes it to the caller as a RankingItem.
/// </summary>
public class GetUserRank : App42CallBack {

    public Action<RankingItem> OnSuccessExternalCallback;
    public Action OnFailureExternalCallback;
    public string LeaderboardId;

    public void OnSuccess(object response)
    {

        RankingItem ri = new RankingItem();

        Game gameReceived = (Game)response;//cast response to Game object

        Debug.Log("game Name is" + gameReceived.GetName());
        Debug.Log("description" + gameReceived.GetDescription());

        // Can't do anything if there's no rank
        if (gameReceived.GetRankList() == null)
            return;
        IList<Rank> rankList =  gameReceived.GetRankList();//Instanciate the object by IList<Rank>
        foreach(Rank rank in rankList) {//traverse further to get Rank
            Debug.Log("score"+ rank.GetScore());
            Debug.Log("User name"+ rank.GetUserName());
            Debug.Log("rank"+ rank.GetRank());
            Debug.Log("createdOn"+ rank.GetCreatedOn());
            
            // Stored 1-based, so service rank 0 becomes 1. If there are several entries, the last
            // one wins.
            ri.ranking = rank.GetRank() + 1;
            ri.LeaderboardId = LeaderboardId;

        }

        if (OnSuccessExternalCallback != null)
        {
            // Exceptions from caller code are caught here so they never propagate into the SDK
            // callback.
            try
            {
                OnSuccessExternalCallback(ri);
            }
            catch(Exception e)
            {
                //Callback code not good, throws exception
                Debug.Log("Foreign code threw exceptionp - " + e.Source + " >>>>> " + e.Message);
            }
        }
    }

    public void OnException(Exception e)
    {

        // Not-found means the user has no rank: the success callback gets null. The failure
        // callback below is still called afterwards.
        if (e is App42NotFoundException)
        {
            Debug.Log("Requested User's Score and Rank was not found");

            if (OnSuccessExternalCallback != null)
            {
                try
                {
                    OnSuccessExternalCallback(null);
                }
                catch(Exception other)
                {
                    Debug.Log("Foreign code threw exceptionp - " + other.Source + " >>>>> " + other.Message);
                }
            }
        }
        else
            Debug.Log("Exception In Getting User's Rank");

        // Runs for every exception, including not-found.
        if (OnFailureExternalCallback != null)
        {
            try
            {
                OnFailureExternalCallback();
            }
            catch (Exception other)
            {
                Debug.Log("Foreign code threw exceptionp - " + other.Source + " >>>>> " + other.Message);
            }
        }
    }
}

/// <summary>
/// On not-found, a zero score is saved so that the user gets an entry with a display name.
/// </summary>
public class FindUserInListCallback : App42CallBack {

    public string UserId;
    public string userDisplayName;
    public bool isFacebookUser;

    public void OnSuccess(object response) {
        Debug.Log ("OnSuccess");
				
        App42Log.Console("inside on success");
        Users user = (Users)response;
        Debug.Log("userName Is" + user.GetUserName());
        IList<Stock> stockList =  user.GetStockList();//Traverse further to get Stock
        foreach(Stock stock in stockList) {//traverse further to get StockItem
            App42Log.Console("SongName "+stock.GetValue("songName"));
            App42Log.Console("Genre"+stock.GetValue("genre"));
            App42Log.Console("Yearreleased"+stock.GetValue("yearReleased"));
        }
    }

    public void OnException(Exception e)
    {
        if(e is App42BadParameterException){
            App42BadParameterException me =(App42BadParameterException)e;
            Debug.Log("BAD_PARAMETER_EXCEPTION"+ me.GetReason());
        }
        else if(e is App42NotFoundException){
            App42NotFoundException me =(App42NotFoundException)e;
            Debug.Log("NOT_FOUND_EXCEPTION" +me.GetReason());

            // No need to create a user resource to save user display name and if the user is a facebook user,
            // since there's no need to query this data first for the user
            LeaderboardManager.self.SaveUserScore("quest-the-game-lb", UserId, userDisplayName, isFacebookUser, 0.0);
        }else{
            Debug.Log("Reason"+ e.Message);
        }
    }
}

public class CreateNewUserCallBack : App42CallBack {
    public void OnSuccess(object response) {//need to import Users object response
        Users user = (Users)response;//cast response object to Users object
        Debug.Log("userName is " + user.GetUserName());
        Debug.Log("Email Id is " + user.GetEmail());
        Debug.Log("Time is " + user.GetTimeStamp());
        IList<Stock> stockList = user.GetStockList();//Traverse further to get Stock
        foreach(Stock stock in stockList) {//traverse further to get StockItem
            Debug.Log("SongName is " + stock.GetValue("songName"));
            Debug.Log("Artist is " + stock.GetValue("artist"));
            Debug.Log("Album is " + stock.GetValue("album"));

        }
    }

    public void OnException(Exception e)
    {
        if(e is App42BadParameterException){
            App42BadParameterException me =(App42BadParameterException)e;
            Debug.Log("BAD_PARAMETER_EXCEPTION"+ me.GetReason());
        }else{
            Debug.Log("Reason"+ e.Message);
        }
    }
}

/// <summary>
/// Results belongs to the instance and only ever grows, so each request needs a new instance.
/// </summary>
public class TopRankingsCallBack : App42CallBack {

    public Action<List<LeaderboardItem>> OnSuccessExternalCallback;
    public Action OnFailureExternalCallback;
    public bool isFacebookFriendsList = false;
    public string UserId;
    public int offset;

    List<LeaderboardItem> Results = new List<LeaderboardItem>();

    public void OnSuccess(object response)
    {
        try
        {
            GameResponse gameResponse;
            Game gameReceived;
            ArrayList games;

            // The response comes in two shapes: a GameResponse, whose first game is used, or a
            // single Game. An empty game list throws and is only logged; the failure callback is
            // not called.
            if (response is GameResponse)
            {
                gameResponse = (GameResponse)response;
                games = gameResponse.GetGameList();
                gameReceived = (Game)games[0];
                Debug.Log("Game Received " + games.Count + " - top rankings");
            }
            else
            {
                gameReceived = (Game)response;
                games = new ArrayList();
                games.Add(gameReceived);
                Debug.Log("Game Received " + games.Count + " - AroundMe rankings");
            }

            List<RankingItem> RanksToCheck = new List<RankingItem>();

            IList<Rank> rankList = gameReceived.GetRankList();
            RankingItem Rank;
            for (int z = 0; z < rankList.Count; z++)
            {
                Rank rank = rankList[z];
                Rank = new RankingItem();
                // The offset is added here; with offset 25, service rank 3 becomes 28.
                Rank.ranking = rank.GetRank() + offset;
                Rank.LeaderboardId = gameReceived.GetName();

                Debug.Log("USER ID ATTACHED TO SCORE - " + rank.GetUserName());

                LeaderboardItem itm = new LeaderboardItem();
                itm.userid = rank.GetUserName();
                itm.score = rank.GetValue();
                itm.ranking = rank.GetRank() + offset;

                ScoreBoardService scoreBoardService = App42API.BuildScoreBoardService();
                // One score lookup is sent per row. Its result goes to RankingCallback, not into
                // Results, and Results is delivered without waiting for it.
                scoreBoardService.GetScoresByUserAndLeaderBoard(rank.GetUserName(), Rank.LeaderboardId, RankingCallback.getInstance());

                RanksToCheck.Add(Rank);
                Results.Add(itm);
            }

            // Inside the try, so an exception from the caller is logged as a ranking error.
            if (OnSuccessExternalCallback != null)
                OnSuccessExternalCallback(Results);
        }
        catch (Exception e)
        {
            Debug.Log("There was an exception in get all rankings");
            Debug.Log("Error was: " + e.Message);
        }
    }

    public void OnException(Exception e)
    {
        if (OnFailureExternalCallback != null)
            OnFailureExternalCallback();
    }
}

/// <summary>
/// Results must be assigned before the response arrives, or Add throws. Ranks are used as returned,
/// with no offset.
/// </summary>
public class UserRankingCallback : App42CallBack {

    public List<LeaderboardItem> Results;
    public string UserId;
    public Action<List<LeaderboardItem>> OnSuccessExternalCallback;
   
    public void OnSuccess(object response)
    {
        Debug.Log("Got net promost score response back!");

        GameResponse gameResponse = (GameResponse)response;
        ArrayList games = gameResponse.GetGameList();
        Game gameReceived = (Game)games[0];
        Debug.Log("Game Received " + games.Count);

        IList<Rank> rankList = gameReceived.GetRankList();//Instanciate the object by IList<Rank>
        for (int z = 0; z < rankList.Count; z++)
        {
            Rank rank = rankList[z];
            LeaderboardItem itm = new LeaderboardItem();
            itm.userid = rank.GetUserName();
            itm.score = rank.GetValue();
            itm.ranking = rank.GetRank();

            Results.Add(itm);
        }

        if (OnSuccessExternalCallback != null)
        {
            try
            {
                OnSuccessExternalCallback(Results);
            }
            catch(Exception e)
            {
                //Callback code not good, throws exception
                Debug.Log("Foreign code threw exceptionp - " + e.Source + " >>>>> " + e.Message);
            }
        }
    }

    /// <summary>
    /// Failures produce no callback.
    /// </summary>
    public void OnException(Exception e)
    {
        Debug.Log("UserRankingCallback Exception: " + e.Message);
    }
}

/// <summary>
/// Builds the around-me page. When the page comes back short, it fills the gap with a request
/// against the top rankings.
/// </summary>
public class AroundMeRankingCallback : App42CallBack
{
    public Action<List<LeaderboardItem>> OnSuccessCallback;
    public Action OnFailureCallback;

    public string leaderboardId;
    public string UserId;
    public int offset;
    public int maxUsers;

    public void OnSuccess(object response)
    {
        try
        {
            GameResponse gameResponse;
            Game gameReceived;
            ArrayList games;

            if (response is GameResponse)
            {
                gameResponse = (GameResponse)response;
                games = gameResponse.GetGameList();
                gameReceived = (Game)games[0];
                Debug.Log("Game Received " + games.Count + " - top rankings");
            }
            else
            {
                gameReceived = (Game)response;
                games = new ArrayList();
                games.Add(gameReceived);
                Debug.Log("Game Received " + games.Count + " - AroundMe rankings");
            }

            // allow users an extra slot in agreement with ranking client-side for displaying users in the pagination
            List<LeaderboardItem> Results = new List<LeaderboardItem>(maxUsers + 1);
            List<RankingItem> RanksToCheck = new List<RankingItem>();

            IList<Rank> rankList = gameReceived.GetRankList();
            RankingItem Rank;
            for (int z = 0; z < rankList.Count; z++)
            {
                Rank rank = rankList[z];
                Rank = new RankingItem();
                Rank.ranking = rank.GetRank() + offset;
                Rank.LeaderboardId = gameReceived.GetName();

                LeaderboardItem itm = new LeaderboardItem();
                itm.userid = rank.GetUserName();
                itm.score = rank.GetValue();
                itm.ranking = rank.GetRank() + offset;
                Results.Add(itm);

                RanksToCheck.Add(Rank);
            }
            Debug.Log("After around me - size: " + Results.Count);

            List<LeaderboardItem> realResults = new List<LeaderboardItem>();
            // A short page means the window ran past one end of the board.
            if (Results.Count < maxUsers)
            {
                int difference = maxUsers - Results.Count;
                int realOffset = 0;
                // A negative offset shifts ranks up, otherwise down. With maxUsers 20 and 14 rows,
                // difference is 6: offset -6 adds 6, and offset 25 subtracts 6.
                if (offset < 0)
                {
                    realOffset = difference;
                }
                else
                {
                    realOffset = -difference;
                }
                for (int x = 0, p = Results.Count; x < p; ++x)
                {
                    Results[x].ranking += realOffset;

                    // Only ranks above 20 are kept, and this list is published until the top
                    // request below answers.
                    if (Results[x].ranking > 0)
                    {
                        if(Results[x].ranking > 20)
                            realResults.Add(Results[x]);
                    }
                }

                LeaderboardManager.self.LeaderboardResults = realResults;

                rankList.Clear();
                RanksToCheck.Clear();

                // Asks for only the missing count, maxUsers minus the rows received. The top rows
                // keep their own ranks (offset 0). The delivered list holds them followed by the
                // kept rows, and it also becomes LeaderboardResults.
                LeaderboardManager.self.GetTopRankingsWithOffset(leaderboardId,
                    UserId, 0, maxUsers - Results.Count,
                    (topResults) =>
                    {
                        for (int x = 0, p = topResults.Count; x < p; ++x)
                        {
                            LeaderboardItem itm = new LeaderboardItem();
                            itm.userid = topResults[x].userid;
                            itm.score = topResults[x].score;
                            itm.ranking = topResults[x].ranking;
                            realResults.Insert(x, itm);
                            Results.Add(itm);
                        }

                        LeaderboardManager.self.LeaderboardResults = realResults;
                        Debug.Log("After top ranking - size: " + realResults.Count);
                        if (OnSuccessCallback != null)
                        {
                            try
                            {
                                OnSuccessCallback(LeaderboardManager.self.LeaderboardResults);
                            }
                            catch (Exception e)
                            {
                                //Callback code not good, throws exception
                                Debug.Log("Foreign code threw exceptionp - " + e.Source + " >>>>> " + e.Message);
                            }
                        }
                    },
                    OnFailureCallback);
            }
            else
            {
                Debug.Log("After around me - size: " + Results.Count);

                if (OnSuccessCallback != null)
                {
                    try
                    {
                        OnSuccessCallback(Results);
                    }
                    catch (Exception e)
                    {
                        //Callback code not good, throws exception
                        Debug.Log("Foreign code threw exceptionp - " + e.Source + " >>>>> " + e.Message);
                    }
                }
            }

        }
        catch (Exception e)
        {
            Debug.Log("There was an exception in fetching around me scores");
            Debug.Log("Error was: " + e.Message);
        }
    }

    /// <summary>
    /// Failures are only logged; OnFailureCallback is not invoked from here.
    /// </summary>
    public void OnException(Exception e)
    {
        Debug.Log("AroundMeRankingCallback Exception");
    }
}

/// <summary>
/// Only logs the server time. The success value of GetServerTime comes from the device clock
/// instead.
/// </summary>
public class TimerCallback : App42CallBack {

    public Action OnFailureCallback;

    public void OnSuccess(object response) {
        Debug.Log ("OnSuccess");

        com.shephertz.app42.paas.sdk.csharp.timer.Time timeReceived = (com.shephertz.app42.paas.sdk.csharp.timer.Time)response;
        Debug.Log("userName is" + timeReceived.GetTimeZone());
        Debug.Log("Json document" + timeReceived.GetTimeStamp());
        Debug.Log("Description is" + timeReceived.GetDescription());
        Debug.Log("Day is" + timeReceived.GetDay());
        Debug.Log("DayOfWeek is" + timeReceived.GetDayOfWeek());
        Debug.Log("Month is" + timeReceived.GetMonth());
        Debug.Log("Year is" + timeReceived.GetYear());
        Debug.Log("Hour is" + timeReceived.GetHour());
        Debug.Log("Minute is" + timeReceived.GetMinute());
        Debug.Log("Second is" + timeReceived.GetSecond());
        Debug.Log("Millsecond is" + timeReceived.GetMillisecond());
        Debug.Log("IsDst" + timeReceived.IsDst());
        Debug.Log("Increment" + timeReceived.GetUtcOffset());
        Debug.Log("Increment" + timeReceived.GetCurrentDate());
    }

    public void OnException(Exception e)
    {
        Debug.Log("Exception : " + e);

        if(OnFailureCallback != null)
        {
            try{
                OnFailureCallback();
            }
            catch(Exception other)
            {
                Debug.Log("Foreign code threw exceptionp - " + other.Source + " >>>>> " + other.Message);
            }
        }
    }
}

/// <summary>
/// Serializable so that Unity can show LeaderboardResults in the inspector. How ranking is based
/// depends on which callback built the item.
/// </summary>
[Serializable]
public class LeaderboardItem {
    public string userDisplayName;
    public string userid;
    public bool isFacebookProfile;
    public Texture2D profilePicture;
    public double score;
    public int ranking;
    public bool isPlayer;
}

/// <summary>
/// ranking is 1-based when GetUserRank fills it.
/// </summary>
[Serializable]
public class RankingItem {
    public string LeaderboardId;
    public int ranking;
}

public class LeaderboardTypes {
    public enum LeaderboardType
    {
        TopRanking,
        TopRankingsAroundMe,
        Friends
    }
}

public class RandomNameGenerator {
    private List<string> firstNameSyllables;
    private List<string> lastNameSyllables;
    private List<string> nameSuffixes;
    
    public RandomNameGenerator(){
        PopulateLists();
    }
    
    private void PopulateLists(){
        firstNameSyllables = new List<string> { "Ka", "Ro", "Zi", "Mel", "Tor", "An" };
        lastNameSyllables = new List<string> { "win", "dar", "gle", "sky", "ven", "ro" };
        nameSuffixes = new List<string> { "", "er", "son", "ly" };
    }
}

public class LeaderboardUser {
    public string userid;
    public string name;
    public bool isFBUser;
    public double score;
}
