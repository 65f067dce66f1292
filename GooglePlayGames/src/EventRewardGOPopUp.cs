/*
 * Shows the rewards an event earned and pays them out when the player claims. CreatePopUpWindow
 * reads the reward list and the rank, writes the rank text and calls Setup. Setup builds a display
 * for each item and arms the claim button. The first claim credits every item, saves, and closes
 * the window. On exit the flair is hidden and LEVEL_UP_DISPLAYED is sent out.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventRewardGOPopUp : PopUpGOAbstract, F_EventListener
{
	public const string LEVEL_UP_DISPLAYED 			= "LevelUpDisplayed";
	public const string COIN_ICON_ID				= "Art/Rewards/icon_coin_128x128";
	public const string CRYSTAL_ICON_ID 			= "Art/Rewards/icon_lifecrystal_128x128";
	public const string MYSTERYBOX_ICON_ID 			= "Art/Rewards/graphic_mysterybox";
	public const string SUPERMYSTERYBOX_ICON_ID 	= "Art/Rewards/graphic_super_mysterybox";
	public const string SCORE_ICON_ID 				= "Art/Rewards/graphic_icon_challenge_score-multiplier";
	public const string ENERGY_ICON_ID 				= "Art/Rewards/graphic_icon_challenge_energy";
	
	/// <summary>
	/// Set only at the end of Setup and cleared by the first claim; OnClaimed does nothing while it
	/// is false.
	/// </summary>
	private bool waitingForInput;
	
	[SerializeField] private TextMeshPlus rankText;
	[SerializeField] private GameObject rewardItemTemplate;
	
	private List<LevelUpRewardItem> rewardDisplays;

	[SerializeField] private F_Button claimButton;
	
	private int stage;
	
	[SerializeField] private GameObject rewardRoot;

	private bool animating;
	
	[SerializeField] private F_Animator eventIntroAnimator;
	
	[SerializeField] private ParticleSystem rewardParticle;
	[SerializeField] private GameObject flairRoot;
	

	private List<Reward> rewards;
	
	private List<EventRewardItem> eventRewardItems;

	private int eventRank;
	
	public EventRewardGOPopUp()
	{
	}
	
	/// <summary>
	/// parameters[0] must be the List&lt;Reward&gt; earned and parameters[1] the rank (an int).
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		// Both casts throw if the parameters have other types; EventRewardPopUp passes them in
		// this order.
		rewards = (List<Reward>)parameters[0];
		eventRank = (int)parameters[1];
		// The localized "value_reward" format gets the rank in its {0}, e.g. rank 3.
		rankText.Text = string.Format(Localize.text("value_reward"), eventRank);
		
		stage = 0;
		rewardDisplays = new List<LevelUpRewardItem>();
		eventRewardItems = new List<EventRewardItem>();
		waitingForInput = false;
		
		eventIntroAnimator.gameObject.SetActive(true);
		Setup(rewards);
	}
	
	/// <summary>
	/// Shows every reward; nothing is granted until the claim.
	/// </summary>
	private void Setup(List<Reward> rewards)
	{
		animating = true;
		foreach (Reward reward in rewards)
		{
			InstantiateAndQueRewards(reward.rewardItems);
		}
		// Assigned, not added, so reopening the window does not stack claim handlers.
		claimButton.OnClick = OnClaimed;
		rewardParticle.Play();
		animating = false;
		stage = 1;
		waitingForInput = true;
	}
	
	/// <summary>
	/// The first claim grants the rewards and closes the popup; later taps do nothing.
	/// </summary>
	private void OnClaimed(F_Button button)
	{
		if (!waitingForInput || animating)
		{
			return;
		}
		// Cleared before granting, so a second tap cannot pay the rewards twice.
		waitingForInput = false;
		GrantReward(rewards);
		ClosePopUpWindow();
	}
	
	/// <summary>
	/// A mystery box shows as its box; any other item as a copy of the reward item template.
	/// </summary>
	private void InstantiateAndQueRewards(List<Reward.Item> items)
	{
		foreach (Reward.Item item in items)
		{
			if (item.RewardType == Reward.Item.ItemType.MysteryBox)
			{
				// A mystery box gets a new empty object named after its icon path, with a
				// LevelUpRewardItem added; it does not use the template.
				GameObject display = new GameObject(MYSTERYBOX_ICON_ID);
				display.transform.parent = rewardRoot.transform;
				LevelUpRewardItem box = display.AddComponent<LevelUpRewardItem>();
				box.SetIcon(MYSTERYBOX_ICON_ID);
				rewardDisplays.Add(box);
				continue;
			}
			GameObject entry = rewardItemTemplate.InstantiateAndReparentTo(rewardRoot);
			entry.SetActive(true);
			// Each EventRewardItem inside the copy is given the item and kept in eventRewardItems.
			foreach (EventRewardItem rewardItem in entry.GetComponentsInChildren<EventRewardItem>(true))
			{
				rewardItem.Init(item);
				eventRewardItems.Add(rewardItem);
			}
		}
	}

	/// <summary>
	/// Credits what the items give, then saves: coins, mystery boxes, riders and game tokens.
	/// </summary>
	private void GrantReward(List<Reward> rewards)
	{
		foreach (Reward reward in rewards)
		{
			foreach (Reward.Item item in reward.rewardItems)
			{
				switch (item.RewardType)
				{
					case Reward.Item.ItemType.Coin:
						PlayerInfo.Instance.RefreshExpAndCash(item.ItemCount);
						break;
					case Reward.Item.ItemType.MysteryBox:
						// One increment per box, e.g. an ItemCount of 3 makes three calls.
						for (int i = 0; i < item.ItemCount; i++)
						{
							PlayerInfo.Instance.IncrementMysteryBoxCount();
						}
						break;
					case Reward.Item.ItemType.Character:
						PlayerInfo.Instance.UnlockRider(item.RewardID);
						break;
					case Reward.Item.ItemType.Token:
						FathomGlobalInventoryCollection.Instance.AddToStat(FathomGlobalInventoryCollection.Stat.GameToken, item.ItemCount);
						break;
				}
			}
		}
		// A single save after all items are credited.
		DashApplication.SaveData();
	}

	protected override void OnDestroy()
	{
		EventManager.Instance.RemoveHandler(this);
		base.OnDestroy();
	}
	
	protected override void ExitPanel(string[] parameters)
	{
		flairRoot.SetActive(false);
		base.ExitPanel(parameters);
		// Sent after the base exit has run.
		Notifier.DispatchNotification(LEVEL_UP_DISPLAYED);
	}
}
