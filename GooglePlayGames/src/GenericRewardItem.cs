/*
 * Drives one reward entry. Init loads its icon from Art/Rewards/ plus the item's sprite file,
 * shows the count for coins, grows the entry to full size, then loops the Spin and Idle
 * animations. The character handlers swap the text for a rider model under an anchor and replay an
 * idle animation on it for as long as its root exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GenericRewardItem : BaseMonoBehaviour
{
	public const string REWARD_PATH 	= "Art/Rewards/";
	private const float GROW_TIME		= 0.3f;
	
	[SerializeField] private tk2dSpriteFromTexture rewardIcon;
	[SerializeField] private TextMeshPlus rewardText;
	[SerializeField] private F_Animator objAnimator;
    [SerializeField] private GameObject textRoot;
    [SerializeField] private GameObject riderRoot;
    [SerializeField] private Transform playerMeshAnchor;
    private Animator playerAnimator;
    private string characterID;
    private CharacterData.CharacterType type;
	
	private Reward.Item item;

    public void Init(Reward.Item item)
    {
        this.item = item;
        
        Setup(); 
        // Order: grow over GROW_TIME, play Idle, then SpinFromIdle loops Spin and Idle.
        StartCoroutine(GrowThenWait(O => objAnimator.Play("Idle", true, finished => StartCoroutine(SpinFromIdle(true)))));
    }

	/// <summary>
	/// Grows the item in over GROW_TIME, then hands it on.
	/// </summary>
	private IEnumerator GrowThenWait(System.Action<GameObject> next)
	{
		float time = 0;
		while (time < GROW_TIME)
		{
			time += Time.deltaTime;
			// Clamped so the last frame lands on exactly 1; for example, a time of 0.31 gives 1,
			// not 1.03.
			float t = Mathf.Min(time / GROW_TIME, 1f);
			transform.localScale = new Vector3(t, t, t);
			yield return null;
		}
		next(gameObject);
	}

	/// <summary>
	/// Plays Spin; when looping, Idle follows and the spin starts again once Idle ends.
	/// </summary>
	private IEnumerator SpinFromIdle(bool loop)
	{
		// Play runs one frame after the completion callback that started this routine.
		yield return null;
		objAnimator.Play("Spin", true, spun =>
		{
			if (loop)
			{
				objAnimator.Play("Idle", true, idled => StartCoroutine(SpinFromIdle(true)));
			}
		});
	}

	private void Setup() {
		string icon=REWARD_PATH;
		icon+=item.SpriteFilename;
		rewardIcon.texture = Resources.Load(icon) as Texture2D;

        // Only coins get text; other types keep whatever the template shows.
        switch (item.RewardType) {
            case Reward.Item.ItemType.Coin:
                rewardText.Text = item.ItemCount.ToString();
                break;
        }
	}

    private void SetupCharacter() {
        textRoot.SetActive(false);
        
        // Create the character
        this.riderRoot.SetActive(true);
        
		RiderSlot riderSlot = riderRoot.AddComponent<RiderSlot>();
		// Static field, so the anchor is shared by every RiderSlot, not just this one.
		RiderSlot.Slot = playerMeshAnchor;
		
		riderSlot.SetupRider(item.RewardID);
    }
	
	private void OnRiderCreated(GameObject newRider)
    {
        SetupCharacter();
        this.StartCoroutine(RubberBandRider());
	}
	
	private void OnGliderCreated(GameObject newRider)
    {
        SetupCharacter();
		this.StartCoroutine(RubberBandGlider());
	}
	
	private IEnumerator RubberBandRider()
    {
        string animationToPlay = "";
		
		while(this.riderRoot != null)
        {
			animationToPlay = "Idle";
			
			// Idle is replayed each time it ends, until riderRoot is destroyed.
			this.playerAnimator.Play(animationToPlay);
			
			// wait for the animation to complete 
			yield return new WaitForEndOfFrame();
			
			// The end-of-frame wait above lets Play take effect before the state is checked.
			while(this.playerAnimator.GetCurrentAnimatorStateInfo(0).IsName(animationToPlay) == true)
            {
				yield return new WaitForEndOfFrame();
			}
		}
	}
	
	private IEnumerator RubberBandGlider()
    {
		// Without an animator the routine ends at once.
		if (this.playerAnimator != null)
        {
			while(this.riderRoot != null)
            {
				// Layer 0 at normalized time 0, so GliderIdle restarts from its beginning on each
				// pass.
				this.playerAnimator.Play("GliderIdle", 0, 0);
				
				// wait for the animation to complete 
				yield return new WaitForEndOfFrame();
				
				while(this.playerAnimator.GetCurrentAnimatorStateInfo(0).IsName("GliderIdle") == true)
                {
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
}
