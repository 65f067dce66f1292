using Holoville.HOTween;
using UnityEngine;

public class FriendScoreToBeat : BaseMonoBehaviour, F_EventListener
{	
	private SocialFriend friendToBeat;
	private SocialFriend[] scoresToBeat;
	
	private int currentFriendIndex;
	private bool execute;
	
	private int transitionIndex;
	private bool isTransitioningToNextFriend;
	private float transitionTime;	
	
	[SerializeField]
	private Transform onScreenProfileCard;
	/// <summary>
	/// Cached from the cards so each frame skips a GetComponent lookup.
	/// </summary>
	private Renderer onScreenProfileCardRenderer;
	
	[SerializeField]
	private Transform transitionProfileCard;
	private Renderer transitionProfileCardRenderer;
	
	[SerializeField]
	private Transform offScreenProfileCard;
	
	[SerializeField]
	private TextMeshPlus scoreToBeatText;
	
	[SerializeField]
	private Material localProfileMaterial;
	[SerializeField]
	private Material friendProfileMaterial;
	
	private Material profilePicMat;
	private Material transitionProfilePicMat;
	private bool transitionInProgress;
	
	protected override void Start ()
	{
	}
	
	private void SetUpDisplayElements ()
	{	
	}
	
	private void Update ()
	{
	}
	
	private void StartTransitionToNextFriend (int transitioningFriendIndex)
	{
	}
	
	private void DetermineFriendToBeat (int score)
	{	
	}
	
	/// <summary>
	/// Unity calls OnDisable before OnDestroy, so teardown here comes after OnDisable.
	/// </summary>
	private void OnDestroy ()
	{
	}
	
	/// <summary>
	/// Called every time the component is enabled, not just once.
	/// </summary>
	private void OnEnable ()
	{
	}
	
	private void OnDisable ()
	{
	}
}
