using UnityEngine;

/// <summary>
/// Static entry point; callers need no wrapper instance.
/// </summary>
public class FacebookWrapper {
    // Post score to your wall
    public static void PostScore() {
        FacebookManager.Instance.PostFeedToSelf(bodyText: StateManager.Instance.GetShareScoreText());
    }
}
