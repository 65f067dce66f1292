using UnityEngine;
using DateTime = System.DateTime;
using Random = UnityEngine.Random;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Manages the game's connection to our login and friend system with Facebook and GameCenter. This is the meat of the
/// server support.
/// </summary>
public class FacebookGamecenterUnion : SingletonManager<FacebookGamecenterUnion>, ILoadable
{
    /// <summary>
    /// The delegate for callbacks from the server.
    /// </summary>
    /// 
    /// <param name="json">
    /// The JSON string returned from the server call.
    /// </param>
    private delegate void ServerCallbackDelegate(string json);

    /// <summary>
    /// Tracks whether or not our UDID locker key has been created on the server yet. We
    /// just need to make this call once.
    /// </summary>
    private bool RegisteredWithServer { set; get; }

    /// <summary>
    /// Tracks whether or not we've registered with Facebook yet.
    /// </summary>
    private bool RegisteredFacebookWithServer { set; get; }

    /// <summary>
    /// Tracks whether or not we've registered with GameCenter yet.
    /// </summary>
    private bool RegisteredGamecenterWithServer { set; get; }

    /// <summary>
    /// Tracks whether or not we have an index for this player on the server.
    /// </summary>
    private int RegisteredIndex { set; get; }

    /// <summary>
    /// Tracks if we've asked for our joined account info yet
    /// </summary>
    private bool GotJoinedAccountInfo = false;
    
    /// <summary>
    /// Stores all the IDs this account has joined together.
    /// </summary>
    private List<JoinedAccountObject> joinedAccounts;
    
    /// <summary>
    /// What is the current state of this manager?
    /// </summary>
    private LoadResponse loadResponse;
    
    /// <summary>
    /// Register the player with the given IDs on our backend system. Will boot off a callback with the result.
    /// If both are null, we'll generate a UDID for their account.
    /// </summary>
    /// 
    /// <param name="facebookID">
    /// A <see cref="System.String"/>
    /// </param>
    /// 
    /// <param name="gamecenterID">
    /// A <see cref="System.String"/>
    /// </param>
    public void Register (string facebookID = null, string gamecenterID = null)
    {
    }
    
    /// <summary>
    /// Force a registration call for the Facebook ID on our server.
    /// </summary>
    /// 
    /// <param name="facebookID">
    /// A <see cref="System.String"/>
    /// </param>
    public void RegisterFacebook (string facebookID)
    {
    }

    /// <summary>
    /// Launches a registration call.
    /// </summary>
    private IEnumerator RegisterFacebook_IEnumerator(string url, WWWForm form, ServerCallbackDelegate callback = null)
    {
      
        // Yields one null, so a coroutine started on this finishes on the next frame and never
        // invokes the callback.
        yield return null;
    }
    
    /// <summary>
    /// Force a registration call for the gamecenter ID on our server.
    /// </summary>
    ///
    /// <param name="gamecenterID">
    /// A <see cref="System.String"/>
    /// </param>
    public void RegisterGamecenter (string gamecenterID)
    {
    }

    /// <summary>
    /// Callback function for server registration requests.
    /// </summary>
    /// 
    /// <param name="json">
    /// The returned data from the server.
    /// </param>
    private void RegisterOnServerCallback(string json)
    {
    }

    /// <summary>
    /// Requests the accounts for all of the identifiers specified. Assume that we specify Facebook IDs and gameCenter IDs,
    /// we'll have access to all the accounts that the user in either GameCenter or Facebook has joined to after registration succeeds.
    /// </summary>
    /// 
    /// <param name="identifiers">
    /// Contains all of the identifiers (like GameCenter or FB IDs) that we want the joined accounts for.
    /// </param>
    public void QueryJoinedAccounts (params object[] identifiers)
    {
    }

    /// <summary>
    /// Handles the callback from our server for JoinedAccounts.
    /// </summary>
    /// 
    /// <param name="json">
    /// The server response.
    /// </param>
    private void QueryJoinedAccountsCallback (string json)
    {
    }

    /// <summary>
    /// Sends a request to the server for the list of Facebook friends associated with the
    /// accounts we have joined to the player. Uses GemCenter friend names to compare
    /// Facebook IDs. No need to call the Facebook API or GameCenter API for this.
    /// </summary>
    public IEnumerator LoadLocalGameCenterFriends ()
    {
        // Yields once and ends, so a caller waiting on this coroutine resumes after one frame.
        yield return null;
    }

    /// <summary>
    /// Sends a request to the server for the list of GameCenter friends associated with the
    /// accounts we have joined to the player. Uses Facebook friend names to compare
    /// GameCenter IDs. No need to call the Facebook API or GameCenter API for this.
    /// </summary>
    public IEnumerator LoadLocalFacebookFriends ()
    {
        // Yields once and ends, so a caller waiting on this coroutine resumes after one frame.
        yield return null;
    }

    /// <summary>
    /// Configures this manager so the data can be loaded multiple times.
    /// </summary>
    /// 
    /// <param name="loadComplete">
    /// Whether or not we've either succeeded or failed at loading our data.
    /// </param>
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        loadResponse = new LoadResponse(loadComplete, success, message);
        GameManager.LoadReady(loadResponse);
    }
}
