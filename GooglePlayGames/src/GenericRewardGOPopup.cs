/*
 * Shows a popup of rewards and grants them as it shows them. CreatePopUpWindow takes the reward
 * list and a title localization key. BurstInIn then scales the reward root in and builds one
 * display per item through Setup and InstantiateAndQueRewards, adding coins, tokens and mystery
 * boxes to the player's stores. It plays a sound and particles, and only a frame later lets the
 * claim button close the popup. Closing goes through ExitPanel, which posts LEVEL_UP_DISPLAYED.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using App42.ServiceApi.Game;

public class GenericRewardGOPopup : PopUpGOAbstract, F_EventListener
{
    public const string LEVEL_UP_DISPLAYED = "LevelUpDisplayed";

    public const string COIN_ICON_ID 		= "Art/Rewards/icon_coin_128x128";
	public const string CRYSTAL_ICON_ID 	= "Art/Rewards/icon_lifecrystal_128x128";
	public const string MYSTERYBOX_ICON_ID	= "Art/Rewards/graphic_mysterybox";
	public const string SUPERMYSTERYBOX_ICON_ID    = "Art/Rewards/graphic_super_mysterybox";
	public const string SCORE_ICON_ID = "Art/Rewards/graphic_icon_challenge_score-multiplier";
	public const string ENERGY_ICON_ID = "Art/Rewards/graphic_icon_challenge_energy";

	[SerializeField] private TextMeshPlus titleText;
	[SerializeField] private GameObject rewardItemTemplate;
    /// <summary>
    /// Mystery box displays; the other item types go to genericRewardItems.
    /// </summary>
    private List<LevelUpRewardItem> rewardDisplays;
    [SerializeField] private F_Button claimButton;
	/// <summary>
	/// 0 until a grow routine finishes, then 1.
	/// </summary>
	private int stage;
    [SerializeField] private GameObject rewardRoot;
    private bool animating = false;
	[SerializeField] private ParticleSystem rewardParticle;
    [SerializeField] private GameObject flairRoot;
	
	private string titleID;
    private List<Reward> rewards;
	private List<GenericRewardItem> genericRewardItems;
	private bool waitingForInput;

	public override void CreatePopUpWindow(params object[] parameters)
	{
		
		// parameters[1] must be a string and parameters[0] a List<Reward>; any other type throws
		// on the cast.
		titleID = (string)parameters[1];
		titleText.Text = Localize.text( titleID );
		
		rewards = (List<Reward>)parameters[0];
		stage = 0;
		
		rewardDisplays = new List<LevelUpRewardItem>();
		genericRewardItems = new List<GenericRewardItem>();
		
		// Claims are ignored until the burst-in routine sets this.
		waitingForInput = false;
		StartCoroutine( BurstInIn() );
	}
	
	private void Setup( List<Reward> rewards ) 
	{
		foreach (Reward reward in rewards) 
		{
			InstantiateAndQueRewards(reward.rewardItems);
		}
		
		// Assigned rather than added, so the button holds a single handler.
		claimButton.OnClick = OnClaimed;
	}
	
	
	private void OnClaimed(F_Button button)
	{
		// Needs both the global click gate and a finished burst-in; the flag drops first, so a
		// second click before closing does nothing.
		if (TetraMouseManager.CanClick && waitingForInput)
		{
            waitingForInput = false;

			this.ClosePopUpWindow();
		}
	}

	private void InstantiateAndQueRewards(List<Reward.Item> items)
	{
		// Create a new reward item in the popup
		foreach (Reward.Item item in items)
		{	
            // Coins add a display and RefreshExpAndCash with the count; characters add a display
            // only; tokens add a display and the GameToken stat; mystery boxes add an icon display
            // under Art/Rewards/MysteryBox/ and the MysteryBox stat. Any other type is skipped.
            if (item.RewardType == Reward.Item.ItemType.Coin) {
                GenericRewardItem grItem = rewardItemTemplate.InstantiateAndReparentTo(rewardRoot).GetComponent<GenericRewardItem>();
                grItem.Init(item);

                PlayerInfo.singleton.RefreshExpAndCash(item.ItemCount);

                genericRewardItems.Add(grItem);
            } else if (item.RewardType == Reward.Item.ItemType.Character) {
                GenericRewardItem grItem = rewardItemTemplate.InstantiateAndReparentTo(rewardRoot).GetComponent<GenericRewardItem>();
                grItem.Init(item);
                
                genericRewardItems.Add(grItem);
			} else if (item.RewardType == Reward.Item.ItemType.Token) {
                GenericRewardItem grItem = rewardItemTemplate.InstantiateAndReparentTo(rewardRoot).GetComponent<GenericRewardItem>();
                grItem.Init(item);

                FathomGlobalInventoryCollection.Instance.AddToStat( FathomGlobalInventoryCollection.Stat.GameToken, item.ItemCount);

                genericRewardItems.Add(grItem);
            } else if (item.RewardType == Reward.Item.ItemType.MysteryBox) {
                rewardDisplays.Add(this.CreateGenericRewardDisplay( "Art/Rewards/MysteryBox/"+item.RewardID ));

                FathomGlobalInventoryCollection.Instance.AddToStat( FathomGlobalInventoryCollection.Stat.MysteryBox, item.ItemCount );
            }
		}
	}

	/// <summary>
	/// A reward display under the reward root showing the icon at that path.
	/// </summary>
	private LevelUpRewardItem CreateGenericRewardDisplay(string iconPath)
	{
		// Parented to the reward root so it scales along with it.
		GameObject display = new GameObject(iconPath);
		display.transform.parent = rewardRoot.transform;
		LevelUpRewardItem item = display.AddComponent<LevelUpRewardItem>();
		item.SetIcon(iconPath);
		return item;
	}

	protected override void OnDestroy()
    {
		base.OnDestroy();
		// Stops BurstInIn so Setup cannot grant rewards after destruction.
		StopAllCoroutines();
		claimButton.OnClick = null;
		F_Event.RemoveListener(this);
	}
	
	IEnumerator BurstInIn() 
	{
        animating = true;
		
		// Example with deltaTime 0.016: lerp reaches 0.112 on the seventh frame, so the loop's
		// last scale is 1.12 until the exact reset to 1 below.
		float total_time = .1f;
		float lerp = 0;
        Transform transform = rewardRoot.transform;
		while ( lerp < total_time ) 
		{
			lerp += Time.deltaTime;
			float t = lerp/total_time;
			transform.localScale = new Vector3(t, t, t);
			yield return null;
		}
		
		// Unity's null check ends the routine if the popup was destroyed during the grow.
		if (this == null)
        {
			yield break;
        }
		
		// Rewards are granted here, after the grow, not when the popup is created.
		Setup(this.rewards);
	
        animating = false;
        stage = 1;
		
    	transform.localScale = new Vector3(1f,1f,1f);
		
		SoundManager.PlaySound( SoundManager.Sounds.NewItem );

		rewardParticle.Play();

		// Claims open only on the frame after setup.
		yield return null;
		
		waitingForInput = true;
	}
	
    /// <summary>
    /// Same scaling as BurstInIn but over 0.3 s, without building or granting rewards.
    /// </summary>
    private IEnumerator GrowRewardsIn() 
	{
        animating = true;
		float total_time = .3f;
		float lerp = 0;
        Transform transform = rewardRoot.transform;
		while ( lerp < total_time ) 
		{
			lerp += Time.deltaTime;
			float t = lerp/total_time;
			transform.localScale = new Vector3(t, t, t);
			yield return null;
		}
		if (this == null) { yield break; }
        animating = false;
        stage = 1;
		
    	transform.localScale = new Vector3(1f,1f,1f);
	}

    protected override void ExitPanel(string[] parameters)
    {
		// With exactly one popup showing, only that popup closes and the flair is hidden; with any
		// other count it closes and every popup is destroyed. Both paths then notify
		// LEVEL_UP_DISPLAYED.
		switch (PopUpHubLauncher.Instance.PopUpBeingShownCount)
		{
			case 1:
			PopUpHubLauncher.Instance.ClosePopup(null);
			flairRoot.SetActive(false);
			break;
			
			default:
			PopUpHubLauncher.Instance.ClosePopup(null);
			PopUpHubLauncher.Instance.DestroyPopups();
			break;
		} 

        Notifier.DispatchNotification(LEVEL_UP_DISPLAYED);
    }
}
