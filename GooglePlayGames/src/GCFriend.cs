#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
using UnityEngine.SocialPlatforms;
#endif
using UnityEngine;

/// <summary>
/// Game center friend.
/// </summary>
public class GCFriend : SocialFriend
{

    private string status;

    #region Constructors
    /// <summary>
    /// GCFriend Constructor
    /// </summary>
    /// 
    /// <param name="name">
    /// The friend's name.
    /// </param>
    /// 
    /// <param name="id">
    /// The friend's ID.
    /// </param>
    /// 
    /// <param name="profilePic">
    /// The friend's profile picture.
    /// </param>
    public GCFriend(string name, string id, Texture2D profilePic = null) : base(name, id, profilePic)
    { }
    #endregion

    public void SetStatus(string status)
    {
        this.status = status;
    }

    /// <summary>
    /// Loads up the player's score.
    /// </summary>
    override public void LoadScore()
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        // The default leaderboard, filtered to this friend: their entry is the only one.
        ILeaderboard board = Social.CreateLeaderboard();
        board.SetUserFilter(new string[] { id });
        board.LoadScores(delegate(bool success)
        {
            if (success && board.scores.Length > 0)
            {
                score = (int)board.scores[0].value;
                scoreFormat = board.scores[0].formattedValue;
            }
        });
#endif
    }

    /// <summary>
    /// Loads up the player's profile picture.
    /// </summary>
    override public void LoadProfilePicture()
    {
#if UNITY_IPHONE && !(UNITY_3_5 || UNITY_4_0 || UNITY_4_1 || UNITY_4_2 || UNITY_4_3)
        Social.LoadUsers(new string[] { id }, delegate(IUserProfile[] profiles)
        {
            if (profiles.Length > 0 && profiles[0].image != null)
            {
                image = profiles[0].image;
            }
        });
#endif
    }
}
