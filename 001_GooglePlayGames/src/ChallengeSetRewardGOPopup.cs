using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the rewards of a completed challenge set one stage at a time, with Facebook and Twitter
/// sharing buttons; receives events through F_EventListener.
/// </summary>
public class ChallengeSetRewardGOPopup : PopUpGOAbstract, F_EventListener
{
	/// <summary>
	/// Serialized, so the value set on the prefab or scene replaces any default here.
	/// </summary>
	[SerializeField] private float secondsLevelUpTextIsVisible;
	/// <summary>
	/// Serialized like secondsLevelUpTextIsVisible; gives the time each reward stage stays on
	/// screen.
	/// </summary>
	[SerializeField] private float secondsPerRewardStage;
	[SerializeField] private F_Button facebookButton;
	[SerializeField] private ToggleDecorator facebookSharableToggle;
	[SerializeField] private TextMeshPlus facebookRewardText;
	[SerializeField] private F_Button twitterButton;
	[SerializeField] private ToggleDecorator twitterSharableToggle;
	[SerializeField] private TextMeshPlus twitterRewardText;
	[SerializeField] private GameObject buttonContainer;
	[SerializeField] private F_Animator levelupText;
	[SerializeField] private GameObject rewardContainer;
	/// <summary>
	/// Each reward kind has its own animator plus a text and a matching shadow text. Keep both
	/// texts on the same string so the shadow lines up.
	/// </summary>
	[SerializeField] private F_Animator coinRewardContainer;
	[SerializeField] private TextMeshPlus coinRewardText;
	[SerializeField] private TextMeshPlus coinRewardTextShadow;
	[SerializeField] private F_Animator lifeCrystalRewardContainer;
	[SerializeField] private TextMeshPlus lifeCrystalRewardText;
	[SerializeField] private TextMeshPlus lifeCrystalRewardTextShadow;
	[SerializeField] private F_Animator mysteryBoxRewardContainer;
	[SerializeField] private TextMeshPlus mysteryBoxRewardText;
	[SerializeField] private TextMeshPlus mysteryBoxRewardTextShadow;
	[SerializeField] private F_Animator superMysteryBoxRewardContainer;
	[SerializeField] private TextMeshPlus superMysteryBoxRewardText;
	[SerializeField] private TextMeshPlus superMysteryBoxRewardTextShadow;
	[SerializeField] private F_Animator scoreMultiplierRewardContainer;
	[SerializeField] private TextMeshPlus scoreMultiplierRewardText;
	[SerializeField] private TextMeshPlus scoreMultiplierRewardTextShadow;
	[SerializeField] private F_Animator advanceButtonContainer;
	
	/// <summary>
	/// Reward containers in the order they are to be shown.
	/// </summary>
	private List<F_Animator> rewardStages;
	
	public ChallengeSetRewardGOPopup()
	{
	}
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}

	private void SetupSocialMediaRewardText()
	{
	}
	
	protected override void OnDestroy()
	{
	}
	
	protected override void ExitPanel(string[] parameters)
	{
	}
	
	// Use this for initialization
	protected override void Start()
	{
	}
	
	private void DetermineRewardStages(MissionReward reward)
	{
	}
	
	private void AddStageForNonEmptyReward(int rewardAmount, F_Animator rewardContainer)
	{
	}
	
	/// <summary>
	/// Float counterpart of AddStageForNonEmptyReward for reward amounts that are not whole
	/// numbers.
	/// </summary>
	private void AddStageForNonEmptyRewardFloat(float rewardAmount, F_Animator rewardContainer)
	{
	}
	
	private void SetupRewardStrings(MissionReward reward)
	{
	}
	
	private void FBLoginComplete(EventParamsInfo epi)
	{
	}

	private void PostSucceeded(EventParamsInfo epi)
	{
	}
	

	private void TwitterPostSucceeded(EventParamsInfo epi)
	{
	}
	
	private void PostFailed(EventParamsInfo epi)
	{
	}
}
