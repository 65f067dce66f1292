/*
 * Runs a leaderboard pop-up. On open it starts the waiting animation and, with a network, hooks
 * the around-me and friends buttons and starts a server ping coroutine; without one it goes to
 * InternetConnectionError. PingSucceeded reveals the friends button, listens for Facebook login
 * events and loads the friends or top-rankings list depending on how the player logged in. The tab
 * handlers set awaitingCallBack, disable the button of the chosen tab and request a ranked list,
 * and PopulateTopRankingsLeaderboard turns a result list into rows and stops the wait. Update runs
 * the request timeout, and the error handlers choose between an inline error panel when no rows
 * exist and a pop-up when rows are already shown.
 */
using System.Collections.Generic;
using App42SolroTia;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

public partial class PopUpGO_Leaderboards : PopUpGOAbstract
{
	public const string UPDATE_LEADERBOARDS = "update_leaderboards";

	/// <summary>
	/// Update counts this down every frame while a request is pending; when it runs out, LeaderboardsFailureCallback fires and
	/// the countdown starts again at 30 seconds.
	/// </summary>
	private const float           DEFAULT_ASYNC_CALL_TIMEOUT_30_SECONDS   =   30f;
	
	public           LocalizableTextMeshPlus leaderboardType                = null;
    [SerializeField] private tk2dUIScrollableArea scrollableArea            = null;
    [SerializeField] private GameObject leaderboardContainer                = null;
    /// <summary>
    /// Vertical spacing of rows: row i sits at y = -i * entryHeight, and the scroll content length
    /// is the result count times entryHeight.
    /// </summary>
    [SerializeField] private float entryHeight                              = 0;
    /// <summary>
    /// Resources path of the row prefab that is loaded once per result.
    /// </summary>
    [SerializeField] private string leaderboardItemPath                     = null;
    /// <summary>
    /// Its Animator plays "shine_slow" while a list is awaited and is stopped when results arrive
    /// or an error handler runs.
    /// </summary>
    [SerializeField] private GameObject waitingStars                        = null;
	[SerializeField] private GameObject backButtonObj                       = null;
    [SerializeField] private GameObject homeButtonObj                       = null;
    [SerializeField] private F_Button TopScoresButton                       = null;
    [SerializeField] private F_Button AroundMeButton                        = null;
    [SerializeField] private F_Button FBFriendsButton                       = null;
    /// <summary>
    /// Shown in place of the friends button until PingSucceeded swaps the two; PingFailed and
    /// CreatePopUpWindow keep the friends button hidden.
    /// </summary>
    [SerializeField] private GameObject FBFriendsInactive                   = null;
    private string leaderboardId;
    [SerializeField] private GameObject ErrorMsgContainer                   = null;
    /// <summary>
    /// Marker shown when more than TOP_RANKINGS_USER_COUNT results arrive; RemovePreviousEntries
    /// hides it, and so does Update once contentPixels.y falls below ContentLength - 10.
    /// </summary>
    [SerializeField] private GameObject DownScrollingLimit                  = null;

	/// <summary>
	/// AroundMeClick and FBFriendsClick check this first and return at once while it is false,
	/// which is its starting value; TopRankingsClick does not check it.
	/// </summary>
	private bool                       allowRankingClick                    = false;
    /// <summary>
    /// Seconds left before Update treats the pending request as timed out; reset to the default by
    /// PopulateTopRankingsLeaderboard and after each timeout.
    /// </summary>
    private float                      asyncCallBackTimeOut                 = DEFAULT_ASYNC_CALL_TIMEOUT_30_SECONDS;
    /// <summary>
    /// Starts true, so the countdown runs from the moment the window opens, before any list has
    /// been requested; PopulateTopRankingsLeaderboard clears it.
    /// </summary>
    private bool                       awaitingCallBack                     = true;

	/// <summary>
	/// Creates the pop up leaderboard.
	/// </summary>
	/// <param name='parameters'>
	/// Parameters.
	/// </param>
	public override void CreatePopUpWindow (params object[] parameters)
	{
		// Start the waiting
		waitingStars.GetComponent<Animator>().Play("shine_slow");

	    // With no network no handler is hooked and no request is made; InternetConnectionError
	    // then disables the tab buttons if the list is empty.
	    if (EtceteraBinding.isNetworkAvailable())
	    {
            AroundMeButton.GetComponent<F_Button>().OnClick += AroundMeClick;
            FBFriendsButton.GetComponent<F_Button>().OnClick += FBFriendsClick;

            // The friends button stays hidden behind FBFriendsInactive until the ping succeeds.
            FBFriendsButton.gameObject.SetActive(false);
            FBFriendsInactive.gameObject.SetActive(true);

            // No list is requested here; the first request is made from PingSucceeded.
            StartCoroutine(PingHealthCheckServerRoutine());
	    }
	    else
	    {
            InternetConnectionError();
	    }
	}

	/// <summary>
	/// Enables both the around-me and friends buttons, because the disabled button marks the
	/// current tab and this tab has no button state of its own here. It then asks for
	/// TOP_RANKINGS_USER_COUNT entries of the distance leaderboard.
	/// </summary>
	private void TopRankingsClick(F_Button button)
	{
        awaitingCallBack = true;
        AroundMeButton.GetComponent<F_Button>().SetIsEnabled(true);
        FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(true);
        
        FetchRankedList(App42Service.GetInstance().GetLeaderboardIdForType(ServerAPI.LEADERBOARD_DISTANCE),
            ServerAPI.TOP_RANKINGS_USER_COUNT,
            ServerAPI.TOP_RANKINGS_USER_COUNT,
            false);
	}

    /// <summary>
    /// Disables its own button and enables the friends button, then asks for AROUND_ME_USER_COUNT
    /// entries of the distance leaderboard for the player's user name.
    /// </summary>
    private void AroundMeClick(F_Button button)
    {
		if (!allowRankingClick)
		{
			return;
		}
		
        awaitingCallBack = true;
        AroundMeButton.GetComponent<F_Button>().SetIsEnabled(false);
		FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(true);
			
		FetchRankedList(App42Service.GetInstance().GetLeaderboardIdForType(ServerAPI.LEADERBOARD_DISTANCE),
            UserDetails.GetUserName(),
            ServerAPI.AROUND_ME_USER_COUNT,
            true);
    }

    /// <summary>
    /// The tab buttons switch before the network check, so with no network the friends button stays
    /// disabled and InternetConnectionError takes over.
    /// </summary>
    private void FBFriendsClick(F_Button button)
    {
		if (!allowRankingClick)
		{
			return;
		}
		
        AroundMeButton.GetComponent<F_Button>().SetIsEnabled(true);
        FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(false);

		// The list holds only the player's own user id, derived from their Facebook id, so the
		// ranked request covers that single id and GetNumFriendsWithAccounts receives a count of
		// 1.
		List<string> friendsArray = new List<string>();
		
        if (EtceteraBinding.isNetworkAvailable())
        {
		    awaitingCallBack = true;
		    friendsArray.Add(ServerAPI.GetUserIDFromSocialID(SocialInfoManager.GetInstance().FacebookInfo.FacebookID));
			
            StartCoroutine(GetNumFriendsWithAccounts(SocialInfoManager.GetInstance().FacebookInfo.FacebookID, friendsArray.Count));

			FetchRankedFacebookFriends(App42Service.GetInstance().GetLeaderboardIdForType(ServerAPI.LEADERBOARD_DISTANCE), friendsArray);
        }
		else
		{
			InternetConnectionError();
		}
    }

    /// <summary>
    /// One handler is registered for both the init-completed and the connection-completed events.
    /// OnFacebookLoginComplete removes both, so whichever event arrives first opens the friends tab
    /// and the other event is ignored.
    /// </summary>
    private void PingSucceeded()
    {
        Debug.Log("PingSucceeded()");

        FBFriendsButton.gameObject.SetActive(true);
        FBFriendsInactive.gameObject.SetActive(false);
        
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_INITED_COMPLETED, "PopUpGO_Leaderboards.ON_FACEBOOK_INITED_COMPLETED", OnFacebookLoginComplete);
        EventManager.GetInstance().AddListener(EventId.ON_FACEBOOK_CONNECTION_COMPLETED, "PopUpGO_Leaderboards.ON_FACEBOOK_CONNECTION_COMPLETED", OnFacebookLoginComplete);

        // Force user into FB friends leaderboard if they logged in through FB
        if (FacebookManager.loginOriginForRunMode == LoginOriginType.FACEBOOK)
        {
            FBFriendsClick(null);
        }
        else
        {
            TopRankingsClick(null);
        }
    }

    private void PingFailed()
    {
        FBFriendsButton.gameObject.SetActive(false);
        FBFriendsInactive.gameObject.SetActive(true);
    }

    private void OnFacebookLoginComplete(EventParamsInfo epi)
    {
        Debug.Log("OnFacebookLoginComplete()");
        
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_COMPLETED, OnFacebookLoginComplete);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_COMPLETED, OnFacebookLoginComplete);

        FBFriendsClick(null);
    }

    /// <summary>
    /// Removes both failure listeners so that a second failure event does not raise a second error
    /// pop-up, then shows the Facebook connection error.
    /// </summary>
    private void FBLoginFailed(EventParamsInfo epi)
    {
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_INITED_FAILED, FBLoginFailed);
        EventManager.GetInstance().RemoveListener(EventId.ON_FACEBOOK_CONNECTION_FAILED, FBLoginFailed);
        FacebookConnectionError();
    }

    /// <summary>
    /// Re-enables both tab buttons and hides the scroll marker. If rows exist, it destroys them and
    /// resets the scroll area to zero length.
    /// </summary>
    private void RemovePreviousEntries()
    {
        AroundMeButton.GetComponent<F_Button>().SetIsEnabled(true);
        FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(true);
		
        DownScrollingLimit.SetActive(false);
		
		if (leaderboardContainer.transform.childCount == 0)
		{
			return;
		}
		
        int numChildren = leaderboardContainer.transform.childCount;
        // numChildren is captured first because childCount drops as rows are detached. Each pass
        // reads child 0, so the row must be detached from the container before the next pass;
        // Destroy alone only takes effect at the end of the frame.
        for (int i = 0; i < numChildren; ++i)
        {
            GameObject go = leaderboardContainer.transform.GetChild(0).gameObject;
            NGUITools.SetParent(null, go);
            Destroy(go);
        }
        scrollableArea.ContentLength = 0;
        scrollableArea.Reset();
    }
	
	/// <summary>
	/// Stops the wait and the timeout, then places one prefab row per result. A result whose user
	/// data LeaderboardManager lacks is skipped but keeps its index, so a gap is left at its
	/// position. Example: 3 results with an entryHeight of 50 put rows at y 0, -50 and -100 and set
	/// the content length to 150.
	/// </summary>
	private void PopulateTopRankingsLeaderboard(List<LeaderboardItem> Results)
	{
		// Stop and hide the waiting
		waitingStars.GetComponent<Animator>().Stop();	
		
		awaitingCallBack = false;
		asyncCallBackTimeOut = DEFAULT_ASYNC_CALL_TIMEOUT_30_SECONDS;
		
		// Getting more rows than TOP_RANKINGS_USER_COUNT shows the down-scroll marker, and Update
		// hides it again once the list is scrolled.
		if (Results.Count > ServerAPI.TOP_RANKINGS_USER_COUNT)
		{
			DownScrollingLimit.SetActive(true);
		}
		
		for (int i = 0; i < Results.Count; ++i)
		{
			string playerId = ServerAPI.GetPlayerIDFromUserID(Results[i].userid);
            int player = Results[i].ranking;
            double playerScore = Results[i].score;

            // Defaults to true, so a player with no Facebook entry in SocialIdMap counts as a
            // friend and keeps an empty facebookID.
            bool isFacebookFriend = true;
            string facebookID = "";
            UserData data = LeaderboardManager.self.GetTopRankingsDatum(playerId);

            if (data == null)
            {
                LogWrapper.LogWarning("Could not find user data for " + playerId);
                continue;
            }
			
			if (data.SocialIdMap.ContainsKey(ServerAPI.SOCIAL_ID_FACEBOOK))
            {
                facebookID = data.SocialIdMap[ServerAPI.SOCIAL_ID_FACEBOOK];
                isFacebookFriend = LeaderboardManager.self.IsFacebookFriend(facebookID);
            }
			
			GameObject go = NGUITools.AddChild(leaderboardContainer, Resources.Load(leaderboardItemPath, typeof(GameObject)) as GameObject);
			go.transform.localPosition = new Vector2(0, (i * (-entryHeight)));

			LeaderboardItemButton buttonScript = go.GetComponentInChildren<LeaderboardItemButton>();

            // Only the first row (i == 0) is given the player's character id; every other row
            // passes CHAR_ID_NONE.
            buttonScript.SetInit(playerId,
                facebookID,
                player,
                i == 0 ? ServerAPI.GetUniqueCharacterIDFromID(data.CurrentCharacter) : ServerAPI.CHAR_ID_NONE,
                data.UserName,
				false,
                playerScore,
                true,
                LeaderboardManager.self.GetEnteredStatusForUserInLeaderboard(playerId, ServerAPI.LEADERBOARD_ID_PRIMARY));
		}
		
		// Finally, set the scrollable content length
		scrollableArea.ContentLength = (Results.Count * entryHeight);
	}

    protected override void ExitPanel(string[] parameters)
    {
		if (_exitCallback != null)
		{
	        _exitCallback(parameters);
		}
    }

    /// <summary>
    /// This is the callback that fires when the App42 API times out.
    /// </summary>
    public void LeaderboardsFailureCallback()
    {
        waitingStars.GetComponent<Animator>().Stop();
        
        // With no rows yet, the inline error panel replaces the list. With rows showing, a
        // connection-error pop-up is raised that has ReturnToPreviousMenu as its exit callback.
        if (leaderboardContainer.transform.childCount == 0)
        {
            leaderboardContainer.SetActive(false);
            ErrorMsgContainer.SetActive(true);
        }
        else
        {
            Utils.CreatePopUp("", "ui_connection_error", ReturnToPreviousMenu);
        }
    }

    public void InternetConnectionError()
	{
        // With nothing listed, the error panel shows and all three tab buttons are disabled.
        // Otherwise a dismissable pop-up opens, and SetExitIfConnected makes a Facebook connection
        // close it with OK instead of SUCCESS.
        if (leaderboardContainer.transform.childCount == 0)
        {
            EnableErrorContainer();
            FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(false);
            TopScoresButton.GetComponent<F_Button>().SetIsEnabled(false);
            AroundMeButton.GetComponent<F_Button>().SetIsEnabled(false);
        }
        else
        {
            PopUp_SimpleOk_FacebookDismissable popup = Utils.CreatePopUp("", "ui_no_internet_connection", ReturnToPreviousMenu) as PopUp_SimpleOk_FacebookDismissable;
            popup.SetExitIfConnected();
        }
	}
    
    private void FacebookPopUpCancelled()
    {
        waitingStars.GetComponent<Animator>().Stop();
        
        FBFriendsButton.GetComponent<F_Button>().SetIsEnabled(true);
    }

    /// <summary>
    /// This is the callback that fires when the App42 API times out.
    /// </summary>
    public void RankingFailureCallback()
    {
        waitingStars.GetComponent<Animator>().Stop();
        EnableErrorContainer();
    }
    
    private void FacebookFriendsError()
    {
        waitingStars.GetComponent<Animator>().Stop();
        EnableErrorContainer();
    }
    
    private void FacebookConnectionError()
    {
        waitingStars.GetComponent<Animator>().Stop();
        Utils.CreatePopUp("", "ui_facebook_connection_error");
    }
    
    /// <summary>
    /// Splits the same way as LeaderboardsFailureCallback, but its pop-up uses the leaderboard
    /// error text and has no exit callback.
    /// </summary>
    private void EnableErrorContainer()
    {
        if (leaderboardContainer.transform.childCount == 0)
        {
            leaderboardContainer.SetActive(false);
            ErrorMsgContainer.SetActive(true);
        }
        else
        {
            Utils.CreatePopUp("", "ui_leaderboard_connection_error");
        }
    }

    private void Update()
    {
		if (DownScrollingLimit.activeInHierarchy && 
			scrollableArea.contentPixels.y < scrollableArea.ContentLength - 10)
		{
			DownScrollingLimit.SetActive(false);
		}
		
        // The countdown only moves while awaitingCallBack is set. Example: at 60 fps it loses
        // about 0.0167 each frame, reaches zero after about 1800 frames, fires
        // LeaderboardsFailureCallback and starts again at 30.
        if (asyncCallBackTimeOut > 0)
        {
            if (awaitingCallBack)
            {
                asyncCallBackTimeOut -= Time.deltaTime;
            }
        }
        else
        {
            asyncCallBackTimeOut = DEFAULT_ASYNC_CALL_TIMEOUT_30_SECONDS;
            LeaderboardsFailureCallback();
        }
    }
}
