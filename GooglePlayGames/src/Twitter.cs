/*
 * Static bridge to native Twitter functions through P/Invoke. It posts a PNG-encoded image with a
 * message, follows, unfollows and fetches friends. SetDelegates hands five static callbacks to the
 * native side. The posting and following callbacks queue a ThreadSafeTwitterEvent under an event
 * name. The friends callback rebuilds the list of followed IDs from JSON.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;

public class Twitter : BaseMonoBehaviour
{
    #region Public Members
    /// <summary>
    /// Signature the native side calls back with, carrying one string of information.
    /// </summary>
    public delegate void TwitterDelegate( string info );

    /// <summary>
    /// Only the post-complete event carries the native info string when queued; the other queued
    /// events carry none.
    /// </summary>
    public const string POST_COMPLETE = "twPostComplete";

    // Fail Event
    public const string POST_FAILED = "twPostFailed";

    public const string FOLLOWED = "twFollowed";

    public const string UNFOLLOWED = "twUnfollowed";

    public const string FOLLOWING_FAILED = "twFollowingFailed";

    public const string FOLLOWING_CHANGED = "twFollowingChanged";

    public const string NO_ACCOUNTS = "no_accounts";
    public const string PERMISSIONS_REVOKED = "permissions_revoked";
    #endregion
    #region Private Members
    #region Delegates
    // Delegates are needed because Unity can't call the native methods directly

    private static bool delegatesSet = false;
    #endregion
    #endregion
    #region Extern Declarations

    /// <summary>
    /// __Internal tells the runtime these functions are linked into the app itself rather than
    /// loaded from a separate library.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _PostPhotoAndMessage(byte[] data, int length, string message);

    [DllImport("__Internal")]
    private static extern void _ShowTweetComposer(string text, string url, string imageName);

    [DllImport("__Internal")]
    private static extern void _FetchTimeline(string userName);

    [DllImport("__Internal")]
    private static extern void _Follow(string followID);

    [DllImport("__Internal")]
    private static extern void _Unfollow(string followID);

    [DllImport("__Internal")]
    private static extern void _CheckFriends();

    [DllImport("__Internal")]
    private static extern string _GetUserName();

    [DllImport("__Internal")]
    private static extern string _GetUserFullName();

    [DllImport("__Internal")]
    private static extern bool _HasTwitterAccess();

	[DllImport("__Internal")]
    private static extern void _SetPostSucceededDelegate(TwitterDelegate callback);

    [DllImport("__Internal")]
    private static extern void _SetPostFailedDelegate(TwitterDelegate callback);

    [DllImport("__Internal")]
    private static extern void _SetFollowSucceededDelegate(TwitterDelegate callback);

    [DllImport("__Internal")]
    private static extern void _SetFollowFailedDelegate(TwitterDelegate callback);

    [DllImport("__Internal")]
    private static extern void _SetFriendsDelegate(TwitterDelegate callback);
    #endregion

    /// <summary>
    /// Holds an event name and its arguments, so a native result can be queued instead of acted on
    /// inside the callback.
    /// </summary>
    private class ThreadSafeTwitterEvent
    {
        public string eventName;
        public object[] parameters;

        public ThreadSafeTwitterEvent(string _eventName, params object[] _parameters)
        {
            eventName = _eventName;
            parameters = _parameters;
        }
    }

    /// <summary>
    /// Replaced by a new list on each friends callback, and null until the first one.
    /// </summary>
    private static List<long> followingIDs= null;
    private static List<ThreadSafeTwitterEvent> threadSafeEvents;

    /// <summary>
    /// Needs ScreenshotManager to hold a screenshot already, and PNG encoding needs a readable
    /// texture.
    /// </summary>
    public static void PostScore(){
        Twitter.PostImageWithMessage(ScreenshotManager.Instance.screenshot, StateManager.Instance.GetShareScoreText());
    }

    public static void PostImageWithMessage(Texture2D image, string message)
    {
        Debug.Log("Posting Image With Message: " + message);
        byte[] pngData = image.EncodeToPNG();
        // The byte count is passed alongside the data, as the native side receives the array as
        // raw memory.
        _PostPhotoAndMessage(pngData, pngData.Length, message);
    }

    public static void Follow(string followID)
    {
        _Follow(followID);
    }

    public static void Unfollow(string followID)
    {
        _Unfollow(followID);
    }

    public static void CheckFriends()
    {
        _CheckFriends();
    }

    /// <summary>
    /// Registers the callbacks native results arrive through; delegatesSet records that this has
    /// happened.
    /// </summary>
    private static void SetDelegates()
    {
        Debug.Log("Setting delegates");

		// Static methods are passed because, under ahead-of-time compilation, native code can only
		// call back into static methods marked MonoPInvokeCallback.
		_SetPostSucceededDelegate(PostSucceededDelegate);
        _SetPostFailedDelegate(PostFailedDelegate);
        _SetFollowSucceededDelegate(FollowSucceeded);
        _SetFollowFailedDelegate(FollowFailed);
        _SetFriendsDelegate(FriendsDelegate);

        delegatesSet = true;
    }

	#region Native Callbacks
	[MonoPInvokeCallback(typeof(TwitterDelegate))]
    private static void PostSucceededDelegate(string info)
    {
        Debug.Log("NATIVE - Post Succeeded");

		// Needs threadSafeEvents to have been created. This success event keeps the native info,
		// while the failure events below drop it.
		threadSafeEvents.Add(new ThreadSafeTwitterEvent(POST_COMPLETE, info));
    }

    [MonoPInvokeCallback(typeof(TwitterDelegate))]
    private static void PostFailedDelegate(string info)
    {
        Debug.Log("NATIVE - Post Failed... or cancelled");

		threadSafeEvents.Add(new ThreadSafeTwitterEvent(POST_FAILED));
    }

    [MonoPInvokeCallback(typeof(TwitterDelegate))]
    private static void FollowSucceeded(string info)
    {
        Debug.Log("NATIVE - Follow Succeeded");

		threadSafeEvents.Add(new ThreadSafeTwitterEvent(FOLLOWED));
    }

    [MonoPInvokeCallback(typeof(TwitterDelegate))]
    private static void FollowFailed(string info)
    {
        Debug.Log("NATIVE - Follow Failed");

		threadSafeEvents.Add(new ThreadSafeTwitterEvent(FOLLOWING_FAILED));
    }

    #region Friends

    [MonoPInvokeCallback(typeof(TwitterDelegate))]
    private static void FriendsDelegate(string info)
    {
        Debug.Log("NATIVE - Friends Changed");

        // The old list is replaced before parsing, so a parse failure leaves an empty or partly
        // filled list.
        followingIDs = new List<long>();

        // Expects an object with a "users" array whose entries each have an "id";
        // {"users":[{"id":12}]} gives [12]. The cast assumes the parser returns whole numbers as
        // long.
        Dictionary<string, object> friendIDs = Json.Deserialize(info) as Dictionary<string, object>;
        List<object> users = friendIDs["users"] as List<object>;
        int usersLen= users.Count;
        for (var n = 0; n < usersLen; n++)
        {
            var userID = users[n] as Dictionary<string, object>;
            long longID = (long)userID["id"];
            // The full 64-bit value is kept, so IDs above the 32-bit range stay intact.
            long id = longID;

            followingIDs.Add(id);
        }
    }
    #endregion
    #endregion
}
