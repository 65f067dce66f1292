using UnityEngine;

/// <summary>
/// Contains data about a specific ID on the server (with its Social ID type).
/// </summary>
public class IDType
{
    /// <summary>
    /// What type of ID did we pass as an argument to the server?
    /// </summary>
    public SocialIDType type;
    
    /// <summary>
    /// What is the unique ID for the player? Cannot be null.
    /// </summary>
    public string id;
  
    /// <summary>
    /// IDType Constructor.
    /// </summary>
    /// 
    /// <param name="_type">
    /// What type of social ID did we send to the server? Used to check which friends are our users.
    /// Corresponds to the server's Enumerated_SocialIDType ENUM.
    /// </param>
    /// 
    /// <param name="_id">
    /// The server ID to match against.
    /// </param>
    /// <returns>
    /// A <see cref="IDType"/>
    /// </returns>
    public IDType (SocialIDType _type, string _id)
    {
        // Nothing here checks _id. Callers must pass a non-null id, as the field requires.
        type = _type;
        id = _id;
    }
}

/// <summary>
/// Represents a response from the RegisterOnServer request.
/// </summary>
public class RegisterResponse
{
    /// <summary>
    /// Represents whether we need to request a new round of info from the server (matching
    /// GameCenter/Facebook IDs to this account), if our distributed data has been updated
    /// with the most recent data from GameCenter/Facebook.
    /// </summary>
    public bool updated;
    
    /// <summary>
    /// Represents where in our JSON string the server data has been changed from default.
    /// </summary>
    public int index;

    /// <summary>
    /// Contains account info.
    /// </summary>
    public JoinedAccountObject account;
}

/// <summary>
/// Represents a response from the server. Contains key info about whether the player id has joined to an account
/// on the server.
/// </summary>
public class JoinedAccountObject
{
    /// <summary>
    /// Represents the joined accounts index on the server. Used to query the server for it's
    /// friend list, using GameCenter friends.
    /// </summary>
    public string facebookID;

    /// <summary>
    /// Represents the joined accounts index on the server. Used to query the server for it's
    /// friend list, using Facebook friends.
    /// </summary>
    public string gamecenterID;
}
