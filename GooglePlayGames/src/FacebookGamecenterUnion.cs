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
        if (facebookID != null)
        {
            RegisterFacebook(facebookID);
        }
        if (gamecenterID != null)
        {
            RegisterGamecenter(gamecenterID);
        }
        if (facebookID == null && gamecenterID == null && !RegisteredWithServer)
        {
            // No social account yet: the account is keyed by the device's UDID.
            StartCoroutine(RegisterFacebook_IEnumerator(GameUrls.Instance.url_base + "register", RegistrationForm(), RegisterOnServerCallback));
        }

        // The game does not wait for the server: it carries on unregistered until the server answers.
        SetLoadResponse(true, true, "FacebookGamecenterUnion: " + (RegisteredWithServer ? "registered" : "not registered"));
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
        WWWForm form = RegistrationForm();
        form.AddField("facebookID", facebookID);
        StartCoroutine(RegisterFacebook_IEnumerator(GameUrls.Instance.url_base + "register", form, delegate(string json)
        {
            RegisteredFacebookWithServer = true;
            RegisterOnServerCallback(json);
        }));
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
        WWWForm form = RegistrationForm();
        form.AddField("gamecenterID", gamecenterID);
        StartCoroutine(RegisterFacebook_IEnumerator(GameUrls.Instance.url_base + "register", form, delegate(string json)
        {
            RegisteredGamecenterWithServer = true;
            RegisterOnServerCallback(json);
        }));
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
        RegisterResponse response = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<RegisterResponse>(json);
        RegisteredWithServer = true;
        RegisteredIndex = response.index;

        // The server has joined new ids to this account since we last asked.
        if ((response.updated || !GotJoinedAccountInfo) && response.account != null)
        {
            QueryJoinedAccounts(response.account.facebookID, response.account.gamecenterID);
        }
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
        WWWForm form = RegistrationForm();
        List<string> ids = new List<string>();
        foreach (object identifier in identifiers)
        {
            if (identifier != null)
            {
                ids.Add(identifier is IDType ? ((IDType)identifier).id : identifier.ToString());
            }
        }
        form.AddField("ids", string.Join(",", ids.ToArray()));
        StartCoroutine(RegisterFacebook_IEnumerator(GameUrls.Instance.url_base + "joinedAccounts", form, QueryJoinedAccountsCallback));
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
        joinedAccounts = new List<JoinedAccountObject>(Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<JoinedAccountObject[]>(json));
        GotJoinedAccountInfo = true;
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
    /// The form every registration request carries: the device's UDID and, once we have one, our index on the
    /// server.
    /// </summary>
    private WWWForm RegistrationForm()
    {
        WWWForm form = new WWWForm();
        form.AddField("udid", SystemInfo.deviceUniqueIdentifier);
        if (RegisteredWithServer)
        {
            form.AddField("index", RegisteredIndex.ToString());
        }
        return form;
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
