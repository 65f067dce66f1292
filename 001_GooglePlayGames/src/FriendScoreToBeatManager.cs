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
	
	protected override void Start()
	{}
	
	private void OnDestroy()
	{}
}
