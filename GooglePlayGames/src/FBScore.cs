using UnityEngine;
using System.Collections.Generic;

public class FBScore
{
    // ================== PUBLIC MEMBERS ================
    public FBFriend user;
    /// <summary>
    /// A whole-number score, as deserialized from the response.
    /// </summary>
    public int score;
    /// <summary>
    /// FBFriend reads its "name" entry to name a score's user that has no name.
    /// </summary>
    public Dictionary<string, string> application;
    // ================== /PUBLIC MEMBERS ================
}
