/*
 * Shows, during a run, the next friend whose score the run has not passed. The friends are sorted
 * by score at Start; each Update walks the index past every friend the run's score now beats, and
 * a move starts a one-second slide of the transition card from its off-screen spot to the
 * on-screen one. When the slide ends the card hides and the new friend's score shows, or the
 * display empties once every friend is beaten. Profile materials are copied at Start and destroyed
 * with the object.
 */
using Holoville.HOTween;
using UnityEngine;

public class FriendScoreToBeat : BaseMonoBehaviour, F_EventListener
{	
	private SocialFriend friendToBeat;
	private SocialFriend[] scoresToBeat;
	
	/// <summary>
	/// Index of the first friend not yet beaten; it only moves forward.
	/// </summary>
	private int currentFriendIndex;
	private bool execute;
	
	/// <summary>
	/// Friend the running slide leads to; equals the count when every friend is beaten.
	/// </summary>
	private int transitionIndex;
	private bool isTransitioningToNextFriend;
	/// <summary>
	/// Seconds since the slide began, used directly as the lerp fraction, so a slide takes one
	/// second.
	/// </summary>
	private float transitionTime;	
	
	[SerializeField]
	private Transform onScreenProfileCard;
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
		base.Start();
		onScreenProfileCardRenderer = onScreenProfileCard.GetComponent<Renderer>();
		transitionProfileCardRenderer = transitionProfileCard.GetComponent<Renderer>();
		// Copies keep colour changes off the shared materials; OnDestroy frees them.
		profilePicMat = new Material(localProfileMaterial);
		transitionProfilePicMat = new Material(friendProfileMaterial);
		SetUpDisplayElements();
	}
	
	/// <summary>
	/// The friends with a score, lowest first; with none, nothing shows.
	/// </summary>
	private void SetUpDisplayElements ()
	{	
		if (scoresToBeat == null)
			scoresToBeat = new SocialFriend[0];
		// Lowest first, so the walk in DetermineFriendToBeat can stop at the first score not
		// beaten.
		System.Array.Sort(scoresToBeat, (a, b) => a.score.CompareTo(b.score));
		currentFriendIndex = 0;
		execute = scoresToBeat.Length > 0;
		onScreenProfileCard.gameObject.SetActive(execute);
		transitionProfileCard.gameObject.SetActive(false);
		if (onScreenProfileCardRenderer != null)
			onScreenProfileCardRenderer.material.color = profilePicMat.color;
		if (execute)
			DetermineFriendToBeat(RunInfo.score);
	}
	
	/// <summary>
	/// The next friend's card slides in from off screen as the run's score passes the last one.
	/// </summary>
	private void Update ()
	{
		if (!execute)
			return;
		DetermineFriendToBeat(RunInfo.score);
		if (!transitionInProgress)
			return;
		transitionTime += Time.deltaTime;
		float t = Mathf.Clamp01(transitionTime);
		transitionProfileCard.localPosition = Vector3.Lerp(offScreenProfileCard.localPosition, onScreenProfileCard.localPosition, t);
		if (t >= 1f)
		{
			transitionInProgress = false;
			isTransitioningToNextFriend = false;
			transitionProfileCard.gameObject.SetActive(false);
			// An index past the end means every friend is beaten, so the card and the text go
			// empty.
			friendToBeat = transitionIndex < scoresToBeat.Length ? scoresToBeat[transitionIndex] : null;
			scoreToBeatText.text = friendToBeat != null ? friendToBeat.score.ToString() : "";
			onScreenProfileCard.gameObject.SetActive(friendToBeat != null);
		}
	}
	
	private void StartTransitionToNextFriend (int transitioningFriendIndex)
	{
		transitionIndex = transitioningFriendIndex;
		isTransitioningToNextFriend = true;
		transitionInProgress = true;
		transitionTime = 0;
		transitionProfileCard.localPosition = offScreenProfileCard.localPosition;
		transitionProfileCard.gameObject.SetActive(true);
		if (transitionProfileCardRenderer != null)
			transitionProfileCardRenderer.material.color = transitionProfilePicMat.color;
		F_EventManager.SendEvent(FriendScoreToBeatManager.FRIEND_TRANSITION, new EventParamsInfo(transitioningFriendIndex) { sender = gameObject });
	}
	
	/// <summary>
	/// The friend to beat is the first whose score is above the run's.
	/// </summary>
	private void DetermineFriendToBeat (int score)
	{	
		int index = currentFriendIndex;
		// With scores 100, 250, 400 and a run at 260 the walk stops at index 2; a run equal to a
		// friend's score has not beaten it.
		while (index < scoresToBeat.Length && score > scoresToBeat[index].score)
			index++;
		// An unchanged index with a friend shown leaves things as they are, so Update does not
		// restart a slide every frame.
		if (index == currentFriendIndex && friendToBeat != null)
			return;
		currentFriendIndex = index;
		// The first friend is shown at once, without a slide.
		if (friendToBeat == null && !transitionInProgress)
		{
			friendToBeat = index < scoresToBeat.Length ? scoresToBeat[index] : null;
			scoreToBeatText.text = friendToBeat != null ? friendToBeat.score.ToString() : "";
			return;
		}
		// A move during a slide restarts it from off screen toward the newer index.
		StartTransitionToNextFriend(index);
	}
	
	private void OnDestroy ()
	{
		if (profilePicMat != null)
			Destroy(profilePicMat);
		if (transitionProfilePicMat != null)
			Destroy(transitionProfilePicMat);
		MarkAsDestroyed();
	}
	
	private void OnEnable ()
	{
		// A card shown again starts from the friend to beat now.
		transitionInProgress = false;
		isTransitioningToNextFriend = false;
		transitionTime = 0;
	}
	
	/// <summary>
	/// A transition under way when the card goes is dropped.
	/// </summary>
	private void OnDisable ()
	{
		if (transitionInProgress && transitionProfileCard != null)
			transitionProfileCard.gameObject.SetActive(false);
		transitionInProgress = false;
	}
}
