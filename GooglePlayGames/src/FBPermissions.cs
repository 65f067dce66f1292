using UnityEngine;
using System.Text;

/// <summary>
/// Defines the relevant Facebook permissions we can request.
/// </summary>
[System.Serializable]
public class FBPermissions
{
    /// <summary>
    /// Permissions to support getting the user's news feed
    /// </summary>
    private const string NEWS_FEED = "read_stream"; // Extended

    /// <summary>
    /// To check if current user is using facebook
    /// </summary>
    private const string ONLINE_PRESENCE = "user_online_presence";

    /// <summary>
    /// To check if friends are using facebook
    /// </summary>
    private const string FRIENDS_ONLINE_PRESENCE = "friends_online_presence";

    /// <summary>
    /// To check if current user recently played some games
    /// </summary>
    private const string GAMES_ACTIVITY = "user_games_activity";

    /// <summary>
    /// To check if friends recently played some games
    /// </summary>
    private const string FRIENDS_GAMES_ACTIVITY = "friends_games_activity";
    
    /// <summary>
    /// To publish actions and scores on the user's behalf
    /// </summary>
    private const string PUBLISH_ACTIONS = "publish_actions";

    /// <summary>
    /// To support getting the user's location
    /// </summary>
    private const string LOCATION = "user_location"; // Available but not recommended

    /// <summary>
    /// To support getting the user's friends' locations
    /// </summary>
    private const string FRIENDS_LOCATION = "friends_location"; // Available but not recommended

    /// <summary>
    /// To support getting the user's photos
    /// </summary>
    private const string USER_PHOTOS = "user_photos"; // Extended

    /// <summary>
    /// To support getting the user's friends' photos
    /// </summary>
    private const string FRIENDS_PHOTOS = "friends_photos"; // Extended

    /// <summary>
    /// Whether or not to get the user's statuses
    /// </summary>
    private const string STATUS = "user_status"; // Extended

    /// <summary>
    /// Whether or not to get the user's friends' statuses
    /// </summary>
    private const string FRIENDS_STATUS = "friends_status"; // Extended

    /// <summary>
    /// These flags are set in the Inspector. Each one pairs with the permission constant of the
    /// matching name above.
    /// </summary>
    [SerializeField]
    private bool NewsFeed;
    [SerializeField]
    private bool OnlinePresence;
    [SerializeField]
    private bool FriendsOnlinePresence;
    [SerializeField]
    private bool GamesActivity;
    [SerializeField]
    private bool FriendsGamesActivity;
    [SerializeField]
    private bool PublishActions;
    [SerializeField]
    private bool Location;
    [SerializeField]
    private bool FriendsLocation;
    [SerializeField]
    private bool UserPhotos;
    [SerializeField]
    private bool FriendsPhotos;
    [SerializeField]
    private bool Status;
    [SerializeField]
    private bool FriendsStatus;
    
    /// <summary>
    /// Appends a comma to our string only if it's not the first permission in the string.
    /// </summary>
    /// 
    /// <param name="sb">
    /// We need a reference to the StringBuilder since we're modifying its value here.
    /// </param>
    private void AppendCommaIfNeeded(StringBuilder sb, ref bool firstPerm)
    {
        // firstPerm must start true. With three permissions the builder becomes "a,b,c", with no
        // leading comma.
        if (false == firstPerm)
        {
            sb.Append(",");
        }
        // The flag is cleared after every call, including the first, so every later permission
        // gets a comma before it.
        firstPerm = false;
    }

    /// <summary>
    /// The permissions whose flags are set, comma separated, as the login asks for them.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        bool firstPerm = true;
        string[] names = { NEWS_FEED, ONLINE_PRESENCE, FRIENDS_ONLINE_PRESENCE, GAMES_ACTIVITY, FRIENDS_GAMES_ACTIVITY, PUBLISH_ACTIONS,
                           LOCATION, FRIENDS_LOCATION, USER_PHOTOS, FRIENDS_PHOTOS, STATUS, FRIENDS_STATUS };
        bool[] flags = { NewsFeed, OnlinePresence, FriendsOnlinePresence, GamesActivity, FriendsGamesActivity, PublishActions,
                         Location, FriendsLocation, UserPhotos, FriendsPhotos, Status, FriendsStatus };
        for (int i = 0; i < names.Length; i++)
        {
            if (flags[i])
            {
                AppendCommaIfNeeded(sb, ref firstPerm);
                sb.Append(names[i]);
            }
        }
        return sb.ToString();
    }
}
