using UnityEngine;
using Pathfinding.Serialization.JsonFx;

/// <summary>
/// Facebook friend.
/// </summary>
public class FBFriend : SocialFriend
{
    /// <summary>
    /// Defaults to true, so friends built without the installed flag count as having the game.
    /// There is no getter; the value is only ever set.
    /// </summary>
    private bool _installed = true;

    #region Properties
    /// <summary>
    /// Sets whether this friend has installed the game.
    /// </summary>
    /// 
    /// <value>
    /// True if the friend has installed the game.
    /// </value>
    public bool installed
    {
        set
        {
            _installed = value;
        }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Default Constructor
    /// </summary>
    public FBFriend() : base()
    { }

    /// <summary>
    /// Constructor that takes the friend's name and ID.
    /// </summary>
    /// 
    /// <param name="name">
    /// The friend's name.
    /// </param>
    /// 
    /// <param name="id">
    /// The friend's ID.
    /// </param>
    public FBFriend(string name, string id) : base(name, id)
    { }

    /// <summary>
    /// Constructor that takes the friend's name and ID.
    /// We keep track of whether this friend has installed the game yet.
    /// </summary>
    /// 
    /// <param name="name">
    /// The friend's name.
    /// </param>
    /// 
    /// <param name="id">
    /// The friend's ID.
    /// </param>
    public FBFriend(string name, string id, bool installed) : base(name, id)
    {
        _installed = installed;
    }
    #endregion

    /// <summary>
    /// Loads up the player's profile picture.
    /// </summary>
    override public void LoadProfilePicture()
    {
        // Grab the user's profile pic
        string query = "me/picture?width=128&height=128";

        // Your own profile uses the "me" path. Any other id asks for that friend's picture at the
        // same 128x128 size.
        if(this.id != FacebookManager.Instance.User.id)
        {
            Debug.LogWarning("FBFriend this.id is not equal to FacebookManager.Instance.User.id");
            query = this.id + "/picture?width=128&height=128";
        }

        FB.API(query, Facebook.HttpMethod.GET, ProfilePictureLoaded);
    }

    /// <summary>
    /// Loads up the player's score.
    /// </summary>
    override public void LoadScore()
    {
        Debug.Log("LoadScore called");
        // Get the friend's score
        FB.API(id + "/scores", Facebook.HttpMethod.GET, ScoresLooaded);
    }

    /// <summary>
    /// Callback function for loading up the player's profile picture.
    /// </summary>
    /// 
    /// <param name="response">
    /// The response from Facebook.
    /// </param>
    private void ProfilePictureLoaded(FBResult response)
    {
        // image stays unchanged on an error or when no texture came back.
        if (response.Error == null && null != response.Texture)
        {
            this.image = response.Texture;
        }
    }

    /// <summary>
    /// Callback function for loading up the player's score data.
    /// </summary>
    /// 
    /// <param name="response">
    /// The response from Facebook.
    /// </param>
    private void ScoresLooaded(FBResult response)
    {
        // Stops without changing the score when the request failed or returned nothing.
        if (response == null || response.Error != null)
        {
            Debug.LogWarning(response != null ? response.Error : "No response from Facebook");
            return;
        }
        else if (response.Text != null)
        {
            Debug.Log("Loaded scores: " + response.Text);
            DeserializedFBScoreContainer fbScores = JsonReader.Deserialize<DeserializedFBScoreContainer>(response.Text);

            FBScore[] scores = fbScores.data;

            // A fresh FBScore has a null user, which the check after the loop uses to tell whether
            // this friend's entry was found.
            FBScore thisFacebookScore = new FBScore();

            for (int i = 0; i < scores.Length; i++)
            {
                FBScore s = scores[i];

                // Get other player names
                string scoreFormat = "none";

                // Fills in a missing user name with the application's "name" value when that key
                // holds a non-null value.
                if (string.IsNullOrEmpty(scores[i].user.name) && scores[i].application.ContainsKey("name") && scores[i].application["name"] != null)
                    scores[i].user.name = scores[i].application["name"];

                // Entries are ranked by array position. Indexes 0 to 2 use the first, second and
                // third place formats, and later ones use the nth format with i + 1 as the place,
                // so index 4 shows as place 5.
                if (s.score >= 0)
                {
                    //rock out with at your scores
                    if (i < 3)
                    {
                        // A top-three entry that belongs to the signed-in user also updates that
                        // user's stored score.
                        if (s.user.id == FacebookManager.Instance.User.id)
                        {
                            FacebookManager.Instance.User.score = s.score;
                        }

                        if (i == 0)
                        {
                            scoreFormat = string.Format(Localize.text("1st Place Score Format"), s.user.name, s.score);
                        }
                        else if (i == 1)
                        {
                            scoreFormat = string.Format(Localize.text("2nd Place Score Format"), s.user.name, s.score);
                        }
                        else if (i == 2)
                        {
                            scoreFormat = string.Format(Localize.text("3rd Place Score Format"), s.user.name, s.score);
                        }
                    }
                    else if (i >= 3)
                    {
                        // Past third place, the signed-in user's own entry uses the "Fourth Place
                        // Score Format" string instead of the nth format.
                        if (s.user.id == FacebookManager.Instance.User.id)
                        {
                            FacebookManager.Instance.User.score = s.score;
                            scoreFormat = string.Format(Localize.text("Fourth Place Score Format"), s.user.name, s.score);
                        }
                        else
                            scoreFormat = string.Format(Localize.text("nth Place Score Format"), s.user.name, s.score, i + 1);
                    }
                }
                else
                {
                    // A negative score ends processing. Entries after it keep their old format,
                    // and this friend's score is not updated.
                    Debug.LogWarning("FB friend's scores are messed up!");
                    return;
                }

                s.user.score = s.score;
                s.user.scoreFormat = scoreFormat;

                Debug.Log("Response ID: " + id + " vs. s.user.id (" + s.user.id.ToString() + ")");
                // Matches this friend's own entry by id, so its score can be copied after the
                // loop.
                if (s.user.id == id)
                {
                    thisFacebookScore = s;
                }
            }

            if (thisFacebookScore.user != null)
            {
                this.score = thisFacebookScore.score;
                this.scoreFormat = thisFacebookScore.user.scoreFormat;
            }
        }
    }
}
