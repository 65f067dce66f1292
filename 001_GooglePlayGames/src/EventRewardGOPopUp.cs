using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the rewards earned for an event rank, plays effects and offers a claim button.
/// </summary>
public class EventRewardGOPopUp : PopUpGOAbstract, F_EventListener
{
	/// <summary>
	/// Public event name, so other classes can react when the level up is shown.
	/// </summary>
	public const string LEVEL_UP_DISPLAYED 			= "LevelUpDisplayed";
	/// <summary>
	/// These texture paths sit under Art/Rewards/, the same folder as EventRewardItem.REWARDS_PATH.
	/// </summary>
	public const string COIN_ICON_ID				= "Art/Rewards/icon_coin_128x128";
	public const string CRYSTAL_ICON_ID 			= "Art/Rewards/icon_lifecrystal_128x128";
	public const string MYSTERYBOX_ICON_ID 			= "Art/Rewards/graphic_mysterybox";
	public const string SUPERMYSTERYBOX_ICON_ID 	= "Art/Rewards/graphic_super_mysterybox";
	public const string SCORE_ICON_ID 				= "Art/Rewards/graphic_icon_challenge_score-multiplier";
	public const string ENERGY_ICON_ID 				= "Art/Rewards/graphic_icon_challenge_energy";
	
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
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}
	
	private void Setup(List<Reward> rewards)
	{
	}
	
	private void OnClaimed(F_Button button)
	{
	}
	
	private void InstantiateAndQueRewards(List<Reward.Item> items)
	{
	}

	private void GrantReward(List<Reward> rewards)
	{
	}

	protected override void OnDestroy()
	{
	}
	
	protected override void ExitPanel(string[] parameters)
	{
	}
}
