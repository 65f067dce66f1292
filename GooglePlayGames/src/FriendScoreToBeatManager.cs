using UnityEngine;


public class FriendScoreToBeatManager : SingletonManager<FriendScoreToBeatManager>, F_EventListener
{	
	
	/// <summary>
	/// Public so other code can refer to this transition by one shared string.
	/// </summary>
	public const string FRIEND_TRANSITION = "friendTransition";
	/// <summary>
	/// Fallback name and ID for the local player.
	/// </summary>
	private const string DEFAULT_USER_NAME = "Local User";
	private const string DEFAULT_USER_ID = "localuser";
	
	private SocialFriend friendToBeat;
	private SocialFriend[] scoresToBeat;
	
	private string localUserID;
	private int currentFriendIndex;
	
	private bool execute;
	private bool foundScores;
	private int transitionIndex;
	private bool isTransitioningToNextFriend;
	
	private float transitionTime;
	
	/// <summary>
	/// The local user is the signed-in player, or the default one. Nothing hands this manager
	/// friends' scores, so it starts with none to beat.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		FBFriend user = FacebookManager.Instance.User;
		localUserID = user != null && !string.IsNullOrEmpty(user.id) ? user.id : DEFAULT_USER_ID;
		friendToBeat = null;
		scoresToBeat = new SocialFriend[0];
		foundScores = scoresToBeat.Length > 0;
		execute = foundScores;
		currentFriendIndex = 0;
		transitionIndex = 0;
		isTransitioningToNextFriend = false;
		transitionTime = 0;
	}
	
	private void OnDestroy()
	{
		F_EventManager.RemoveListener(this);
		MarkAsDestroyed();
	}
}
