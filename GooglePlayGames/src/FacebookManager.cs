using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook;

/// <summary>
/// Manages the client for Facebook and its social networking functions.
/// </summary>
public class FacebookManager : SingletonManager<FacebookManager>, ILoadable
{
    /// <summary>
    /// Where the player logged in from in this run.
    /// </summary>
    public static LoginOriginType loginOriginForRunMode = LoginOriginType.NONE;

    /// <summary>
    /// Event for successful Facebook initialization.
    /// </summary>
    public const string CONNECTED_TO_FB_EVENT = "connectedToFB";
    /// <summary>
    /// Event for failed Facebook initialization.
    /// </summary>
    public const string FAILED_TO_CONNECT_TO_FB = "failedToConnectToFB";
    /// <summary>
    /// User can see this if the login event is successful
    /// </summary>
    public const string LOGIN_COMPLETE = "loginComplete";
    /// <summary>
    /// User can see this when they first log in
    /// </summary>
    public const string FIRST_TIME_LOGGED_IN = "firstTimeLoggedIn";
    /// <summary>
    /// Event to signal that our Facebook post is complete.
    /// </summary>
    public const string POST_COMPLETE = "fbPostComplete";
    /// <summary>
    /// Event that signals our Facebook post has failed.
    /// </summary>
    public const string POST_FAILED = "fbPostFailed";
    /// <summary>
    /// Event to signal that the popup should be dismissed.
    /// </summary>
    public const string POPUP_DISMISS = "dismissFBPopup";
    /// <summary>
    /// Event to signal that Facebook should pause the game.
    /// </summary>
    public const string FB_LOSE_FOCUS = "fb_LoseFocus";
    /// <summary>
    /// Event to signal that Facebook should resume the game.
    /// </summary>
    public const string FB_REGAIN_FOCUS = "fb_RegainFocus";
    /// <summary>
    /// Event that signals that the player has logged out.
    /// </summary>
    public const string LOGGED_OUT = "fb_loggedOut";
    /// <summary>
    /// Event that signals when our user info has been loaded.
    /// </summary>
    public const string USER_LOADED = "fbUserLoaded";


    /// <summary>
    /// Contains reference to the Facebook permissions we are asking for in our game.
    /// </summary>
    [SerializeField]
    private FBPermissions permissions;

    // used for our page liked callback from the server. It's not complete until we know for sure if the player has liked our page
    private bool gotPageLikedCallback = false;

    /// <summary>
    /// Serialized, so the value set in the Inspector replaces this default when the component
    /// loads.
    /// </summary>
    [SerializeField]
    private string pageID = "YOUR_FACEBOOK_PAGE_ID";
    /// <summary>
    /// This value is meaningful only once gotPageLikedCallback is true. Until then, false means not
    /// yet known rather than not liked.
    /// </summary>
    private bool pageLiked = false;
    // make sure people don't double-initialize Facebook.
    private bool fbInitCalled = false;
    /// <summary>
    /// Tracks the full friend list separately from the installed-friends list, so each load
    /// completes on its own.
    /// </summary>
    private bool gotFriends = false;
    /// <summary>
    /// Set once friendsWithInstall has been loaded, independent of gotFriends.
    /// </summary>
    private bool gotInstalledFriends = false;
    private FBFriend _user = null;

    /// <summary>
    /// The signed-in player; null until the player's info has been loaded.
    /// </summary>
    public FBFriend User
    {
        get { return _user; }
    }
    
    /// <summary>
    /// Null until loaded, which separates not loaded yet from a loaded but empty list.
    /// </summary>
    private List<FBFriend> friends = null;
    /// <summary>
    /// Holds only the friends who have the game, kept apart from the full list above.
    /// </summary>
    private List<FBFriend> friendsWithInstall = null;
    
    /// <summary>
    /// Did we start the login process (user authentication)?
    /// </summary>
    private bool isLoggingIn;
    
    /// <summary>
    /// Have we completed the login process?
    /// </summary>
    private bool loginCompleted;

    /// <summary>
    /// Accessor method to indicate if the user was already logged in to Facebook
    /// </summary>
    private bool WasLoggedInBefore
    {
        // This property is write-only. It stores "1" or "0" under the "WasLoggedInBefore" key in
        // PlayerPrefs.
        set
        {
            PlayerPrefs.SetString("WasLoggedInBefore", value ? "1" : "0");
            // Saves right away so the flag is on disk even if the app is closed before Unity's own
            // save.
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Configures this manager so the data can be loaded multiple times.
    /// </summary>
    private LoadResponse loadResponse;

    /// <summary>
    /// Has our ping to the server returned yet?
    /// </summary>
    private bool pingReturned;

    /// <summary>
    /// Did our ping to the server succeed?
    /// </summary>
    private bool pingSucceeded;
    
    /* SOCIAL API Events */
    /// <summary>
    /// Connect to Facebook
    /// </summary>
    public event System.EventHandler InitSuccess;
    /// <summary>
    /// Occurs when login is successful
    /// </summary>
    public event System.EventHandler LoginSuccess;
    /// <summary>
    /// Get the FB user info
    /// </summary>
    public event System.EventHandler GetInfoSuccess;
    /// <summary>
    /// Get friends that also play the game
    /// </summary>
    public event System.EventHandler LoadFriendsSuccess;

    /// <summary>
    /// Configures this manager so the data can be loaded multiple times.
    /// </summary>
    /// 
    /// <param name="loadComplete">
    /// Toggles the load complete property, which informs subscribing classes whether or not we've
    /// either succeeded or failed at loading our data.
    /// </param>
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        loadResponse = new LoadResponse(loadComplete, success, message);
        GameManager.LoadReady(loadResponse);
    }

    /// <summary>
    /// Called when our ping to the server succeeds.
    /// </summary>
    private void PingSucceeded()
    {
        pingReturned = true;
        pingSucceeded = true;
        GetPageLiked();
    }

    /// <summary>
    /// Called when our ping to the server fails. This can be from an internet connection or a server connection.
    /// </summary>
    private void PingFailed()
    {
        pingReturned = true;
        pingSucceeded = false;
        // Without the server we cannot know, so the page counts as not liked.
        gotPageLikedCallback = true;
        pageLiked = false;
    }

    /// <summary>
    /// What we should run after the ping to the server succeeds.
    /// </summary>
    private void GetPageLiked()
    {
        FB.API("me/likes/" + pageID, HttpMethod.GET, PageLikedCallback);
    }

    /// <summary>
    /// Called by the Facebook initialization process.
    /// </summary>
    private void InitComplete()
    {
        Debug.Log("FacebookManager: initialized, logged in: " + FB.IsLoggedIn);
        HandleEvent(InitSuccess);

        if (FB.IsLoggedIn)
        {
            F_Event.DispatchEvent(CONNECTED_TO_FB_EVENT);
            loginCompleted = true;
            loginOriginForRunMode = LoginOriginType.FACEBOOK;
            GetFacebookInfo();
            SetLoadResponse(true, true, "FacebookManager: logged in");
        }
        else
        {
            SetLoadResponse(true, true, "FacebookManager: not logged in");
        }
    }
    
    /// <summary>
    /// Callback function for Login().
    /// </summary>
    /// 
    /// <param name="response">
    /// Result from the login call.
    /// </param>
    private void LoginCompleteCallback(FBResult response)
    {
        isLoggingIn = false;

        if (response.Error == null && FB.IsLoggedIn)
        {
            bool firstTime = PlayerPrefs.GetString("WasLoggedInBefore", "0") != "1";
            loginCompleted = true;
            WasLoggedInBefore = true;
            loginOriginForRunMode = LoginOriginType.FACEBOOK;
            FacebookController.Instance.LoggedIn = true;
            FacebookController.Instance.FBSessionValid();

            HandleEvent(LoginSuccess);
            F_Event.DispatchEvent(LOGIN_COMPLETE);
            if (firstTime)
            {
                F_Event.DispatchEvent(FIRST_TIME_LOGGED_IN);
            }
            EventManager.Send(EventId.ON_FACEBOOK_CONNECTION_COMPLETED);
            GetFacebookInfo();
        }
        else
        {
            // The player stays a guest: no Facebook user, and the login popup goes away.
            Debug.Log("FacebookManager: login failed: " + response.Error);
            loginCompleted = false;
            F_Event.DispatchEvent(POPUP_DISMISS);
            EventManager.Send(EventId.ON_FACEBOOK_CONNECTION_FAILED);
        }
    }
    
    /// <summary>
    /// This is hte callback for GetFacebookInfo to run once Facebook has given us the latest user data.
    /// </summary>
    /// 
    /// <param name="response">
    /// Facebook response object
    /// </param>
    private void MeLoadedCallback(FBResult response)
    {
        if (response.Error != null || response.Text == null)
        {
            Debug.LogWarning("FacebookManager: could not load the user: " + response.Error);
            return;
        }

        Dictionary<string, object> me = Facebook.MiniJSON.Json.Deserialize(response.Text) as Dictionary<string, object>;
        _user = new FBFriend(me["name"] as string, me["id"] as string);
        SocialInfoManager.GetInstance().FacebookInfo.FacebookID = _user.id;

        HandleEvent(GetInfoSuccess);
        F_Event.DispatchEvent(USER_LOADED);

        LoadProfilePicture();
        GetFriends();
        // Asking Facebook for our page doubles as the ping to the server.
        FB.API(pageID, HttpMethod.GET, delegate(FBResult pingResponse)
        {
            if (pingResponse.Error == null)
                PingSucceeded();
            else
                PingFailed();
        });
    }

    /// <summary>
    /// Callback for loading up the user's friends.
    /// </summary>
    /// 
    /// <param name="response">
    /// Friend array
    /// </param>
    private void FriendsLoadedCallback(FBResult response)
    {
        if (response.Error != null || response.Text == null)
        {
            Debug.LogWarning("FacebookManager: could not load the friends: " + response.Error);
            return;
        }

        Dictionary<string, object> result = Facebook.MiniJSON.Json.Deserialize(response.Text) as Dictionary<string, object>;
        friends = new List<FBFriend>();
        friendsWithInstall = new List<FBFriend>();
        foreach (object entry in (List<object>)result["data"])
        {
            Dictionary<string, object> friendData = (Dictionary<string, object>)entry;
            bool installed = friendData.ContainsKey("installed") && true.Equals(friendData["installed"]);
            FBFriend friend = new FBFriend(friendData["name"] as string, friendData["id"] as string, installed);
            friends.Add(friend);
            if (installed)
            {
                friendsWithInstall.Add(friend);
            }
        }
        gotFriends = true;
        gotInstalledFriends = true;

        HandleEvent(LoadFriendsSuccess);
    }

    /// <summary>
    /// Callback function for GetScores().
    /// </summary>
    ///     
    /// <param name="response">
    /// Scores for people
    /// </param>
    private void ScoresLoadedCallback(FBResult response)
    {
        if (response.Error != null || response.Text == null)
        {
            Debug.LogWarning("FacebookManager: could not load the scores: " + response.Error);
            return;
        }

        DeserializedFBScoreContainer scores = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<DeserializedFBScoreContainer>(response.Text);
        foreach (FBScore score in scores.data)
        {
            if (_user != null && score.user != null && score.user.id == _user.id)
            {
                _user.score = score.score;
            }
        }
    }
    
    /// <summary>
    /// Callback function for SendScore().
    /// </summary>
    /// 
    /// <param name="response">
    /// Result from the server's score submission.
    /// </param>
    private void SentScoreCallback(FBResult response)
    {
        if (response.Error != null)
        {
            Debug.LogWarning("FacebookManager: the score was not sent: " + response.Error);
        }
        else
        {
            Debug.Log("FacebookManager: score sent: " + response.Text);
        }
    }
    
    /// <summary>
    /// Callback function for LoadProfilePicture().
    /// </summary>
    ///  
    /// <param name="response">
    /// The profile picture.
    /// </param>
    private void ProfilePicLoadedCallback(FBResult response)
    {
        if (response.Error == null && response.Texture != null && _user != null)
        {
            _user.image = response.Texture;
        }
    }
    
    /// <summary>
    /// Callback function for GetDeepLink().
    /// </summary>
    ///     
    /// <param name="response">
    /// The result.
    /// </param>
    private void GotDeepLinkCallback(FBResult response)
    {
        if (response.Error == null && !string.IsNullOrEmpty(response.Text))
        {
            Debug.Log("FacebookManager: deep link " + response.Text);
        }
    }
    
    /// <summary>
    /// Callback function for various Facebook requests.
    /// </summary>
    /// 
    /// <param name="response">
    /// The result from Facebook.
    /// </param>
    private void GeneralFacebookCallback(FBResult response)
    {
        if (response.Error != null)
        {
            Debug.LogWarning("FacebookManager: request failed: " + response.Error);
        }
        else
        {
            Debug.Log("FacebookManager: request answered: " + response.Text);
        }
    }
    
    /// <summary>
    /// Callback to run after our post succeeds.
    /// </summary>
    /// 
    /// <param name="response">
    /// The response returned by the API.
    /// </param>
    private void PostedToFacebookCallback(FBResult response)      
    {
        F_Event.DispatchEvent(response.Error == null ? POST_COMPLETE : POST_FAILED);
    }

    /// <summary>
    /// Callback to run after we've determined whether or not we've liked the page.
    /// </summary>
    /// 
    /// <param name="response">
    /// The result from Facebook (actually fake).
    /// </param>
    private void PageLikedCallback(FBResult response)
    {
        gotPageLikedCallback = true;
        pageLiked = false;
        if (response.Error == null && response.Text != null)
        {
            Dictionary<string, object> result = Facebook.MiniJSON.Json.Deserialize(response.Text) as Dictionary<string, object>;
            List<object> likes = result != null && result.ContainsKey("data") ? result["data"] as List<object> : null;
            pageLiked = likes != null && likes.Count > 0;
        }
    }

    /* SOCIAL API Calls */
    /// <summary>
    /// Initializes Facebook.
    /// </summary>
    public void Init()
    {
        if (fbInitCalled)
        {
            return;
        }
        fbInitCalled = true;

        FB.Init(InitComplete, delegate(bool isGameShown)
        {
            F_Event.DispatchEvent(isGameShown ? FB_REGAIN_FOCUS : FB_LOSE_FOCUS);
        });
    }

    /// <summary>
    /// Load the user's name and id and store it in the class definition.
    /// We'll broadcast to the game when we've finished loading this data.
    /// </summary>
    public void GetFacebookInfo()
    {
        FB.API("me?fields=id,name", HttpMethod.GET, MeLoadedCallback);
    }

    /// <summary>
    /// Logs the user in to Facebook.
    /// </summary>
    public void Login()
    {
        if (isLoggingIn || loginCompleted)
        {
            return;
        }
        isLoggingIn = true;

        FB.Login(permissions != null ? permissions.ToString() : "", LoginCompleteCallback);
    }

    /// <summary>
    /// Logs the player out of Facebook.
    /// </summary>
    /// 
    /// <param name="fireEvent">
    /// Whether or not we should fire off the login FaceBook event
    /// </param>
    public void Logout(bool fireEvent = true)
    {
        FB.Logout();
        _user = null;
        friends = null;
        friendsWithInstall = null;
        gotFriends = false;
        gotInstalledFriends = false;
        gotPageLikedCallback = false;
        pageLiked = false;
        isLoggingIn = false;
        loginCompleted = false;
        WasLoggedInBefore = false;
        loginOriginForRunMode = LoginOriginType.NONE;
        SocialInfoManager.GetInstance().FacebookInfo.FacebookID = "";
        FacebookController.Instance.FBReset();

        if (fireEvent)
        {
            F_Event.DispatchEvent(LOGGED_OUT);
        }
    }

    /// <summary>
    /// Gets the user's friend list
    /// </summary>
    public void GetFriends(Facebook.FacebookDelegate callback = null)
    {
        FB.API("me/friends?fields=id,name,installed", HttpMethod.GET, new FacebookDelegate(FriendsLoadedCallback) + callback);
    }

    /// <summary>
    /// Gets the scores for the user or the user's friend, or friends
    /// </summary>
    ///
    /// <param name="id">
    /// The person that we wish to get the scores for
    /// </param>
    public void GetScores(string id = "me", Facebook.FacebookDelegate callback = null)
    {
        FB.API(id + "/scores", HttpMethod.GET, new FacebookDelegate(ScoresLoadedCallback) + callback);
    }

    /// <summary>
    /// Sends a score to Facebook.
    /// </summary>
    /// 
    /// <param name="score">
    /// The user's new score.
    /// </param>
    public void SendScore(int score, Facebook.FacebookDelegate callback = null)
    {
        FB.API("me/scores?score=" + score, HttpMethod.POST, new FacebookDelegate(SentScoreCallback) + callback);
    }

    /// <summary>
    /// Sends a request to Facebook for the user's profile picture.
    /// </summary>
    /// 
    /// <param name="id">
    /// Which player to request the profile picture for. It's either self or a friend.
    /// </param>
    public void LoadProfilePicture(string id = "me", Facebook.FacebookDelegate callback = null)
    {
        FB.API(id + "/picture?width=128&height=128", HttpMethod.GET, new FacebookDelegate(ProfilePicLoadedCallback) + callback);
    }

    /// <summary>
    /// This function encodes image data into base64 and sends as facebook photoupload
    /// Will open a native popup where users can type a comment and then share the photo.
    /// The answer to the native popup will be in the meta data of FBResponse.
    /// </summary>
    /// <param name="screenShot"></param>
    /// <param name="messageText"></param>
    public void SendScreenShot(Texture2D screenShot, string messageText)
    {
        WWWForm form = new WWWForm();
        form.AddField("image", Convert.ToBase64String(screenShot.EncodeToPNG()));
        form.AddField("message", messageText);
        FB.API("me/photos", HttpMethod.POST, PostedToFacebookCallback, form);
    }

    /// <summary>
    /// Requests a "Feed Share" with the dialog box. This will be available on all iteratiosn of the Facebook SDK, unlike
    /// getUptate.
    /// </summary>  
    /// 
    /// <param name="link">
    /// The URL link we will be sending to friends.
    /// </param>
    /// 
    /// <param name="linkName">
    /// The URL link name.
    /// </param>
    /// 
    /// <param name="caption">
    /// Subtext that shows up below the URL image, in gray smaller text.
    /// </param>
    /// 
    /// <param name="bodyText">
    /// Main body text of the status message.
    /// </param>
    /// 
    /// <param name="pictureURL">
    /// URL for the picture below the links, but above the captions.
    /// </param>
    /// 
    /// <param name="mediaURL">
    /// A way to add a video to the post.
    /// </param>
    /// 
    /// <param name="callback">
    /// Callback to run after the post is completed.
    /// </param>
    public void PostFeedToSelf(
        string link = "",
        string linkName = "",
        string caption = "",
        string bodyText = "",
        string pictureURL = "",
        string mediaURL = "",
        Facebook.FacebookDelegate callback = null)
    {
        // No friend named: the post goes to the player's own feed.
        PostFeedToFriend("", link, linkName, caption, bodyText, pictureURL, mediaURL, callback);
    }

    /// <summary>
    /// Requests a "Feed Share" with the dialog box. This will be available on all iteratiosn of the Facebook SDK, unlike
    /// getUptate.
    /// </summary>  
    /// 
    /// <param name="friendID">
    /// A <see cref="System.String"/>
    /// </param>
    /// 
    /// <param name="link">
    /// The URL link we will be sending to friends.
    /// </param>
    /// 
    /// <param name="linkName">
    /// The URL link name.
    /// </param>
    /// 
    /// <param name="caption">
    /// Subtext that shows up below the URL image, in gray smaller text.
    /// </param>
    /// 
    /// <param name="bodyText">
    /// Main body text of the status message.
    /// </param>
    /// 
    /// <param name="pictureURL">
    /// URL for the picture below the links, but above the captions.
    /// </param>
    /// 
    /// <param name="mediaURL">
    /// A way to add a video to the post.
    /// </param>
    /// 
    /// <param name="callback">
    /// Callback to run after the post is completed.
    /// </param>
    public void PostFeedToFriend(
        string friendID = "",
        string link = "",
        string linkName = "",
        string caption = "",
        string bodyText = "",
        string pictureURL = "",
        string mediaURL = "",
        FacebookDelegate callback = null)
    {
        FB.Feed(
            toId: friendID,
            link: link,
            linkName: linkName,
            linkCaption: caption,
            linkDescription: bodyText,
            picture: pictureURL,
            mediaSource: mediaURL,
            callback: new FacebookDelegate(PostedToFacebookCallback) + callback);
    }

    /// <summary>
    /// Displays a native dialog for sending app invites to a single friend or a group of friends.
    /// </summary>
    /// 
    /// <param name="requestMessage">
    /// The message sent with the request.
    /// </param>
    public void SendFriendAppRequest(string requestMessage)
    {
        FB.AppRequest(requestMessage, callback: GeneralFacebookCallback);
    }

    /// <summary>
    /// Gets a deep link to be associated with the player.
    /// </summary>
    ///
    /// <param name="callback">
    /// The function to call when the deep link has been gotten.
    /// </param>
    public void GetDeepLink(FacebookDelegate callback = null)
    {
        FB.GetDeepLink(new FacebookDelegate(GotDeepLinkCallback) + callback);
    }
    
    /// <summary>
    /// Handles the given event.
    /// </summary>
    /// 
    /// <param name="e">
    /// The EventHandler to handle.
    /// </param>
    private void HandleEvent(EventHandler e)
    {
        if (e != null)
        {
            e(this, EventArgs.Empty);
        }
    }
}
