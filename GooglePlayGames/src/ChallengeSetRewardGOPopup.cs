/*
 * Shows a completed mission set's first reward one kind at a time, then lets the player leave or
 * share on social media. CreatePopUpWindow fills every reward text, builds rewardStages and wires
 * the buttons and Facebook events. Start then runs ShowRewardStages over that list, so the list
 * must already be built when Start runs. Leaving through the advance button ends in ExitPanel,
 * which reports the set's rewards as collected. OnDestroy stops the coroutine and removes every
 * event listener.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeSetRewardGOPopup : PopUpGOAbstract, F_EventListener
{
	[SerializeField] private float secondsLevelUpTextIsVisible;
	/// <summary>
	/// Time each reward stage stays alone before the next one appears; after the last stage it is
	/// also the wait before the buttons show.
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
	/// Containers of the reward kinds with a non-zero amount, always in the order coins, life
	/// crystals, mystery boxes, super mystery boxes, score multiplier. DetermineRewardStages builds
	/// the list and ShowRewardStages walks it.
	/// </summary>
	private List<F_Animator> rewardStages;
	
	public ChallengeSetRewardGOPopup()
	{
	}
	
	/// <summary>
	/// parameters[0] is the completed set's MissionSetData (null for a set with no data); its
	/// first reward is shown.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		MissionSetData missionSet = parameters.Length > 0 ? parameters[0] as MissionSetData : null;
		// A missing set or an empty reward array falls back to a new MissionReward, so every later
		// step has a reward to read.
		MissionReward reward = missionSet != null && missionSet.reward.Length > 0 ? missionSet.reward[0] : new MissionReward();
		// Texts are filled for every kind, including kinds whose container is never shown.
		SetupRewardStrings(reward);
		DetermineRewardStages(reward);
		SetupSocialMediaRewardText();

		// The buttons stay hidden here and appear only at the end of ShowRewardStages.
		rewardContainer.SetActive(true);
		buttonContainer.SetActive(false);
		advanceButtonContainer.gameObject.SetActive(false);
		levelupText.gameObject.SetActive(false);

		// The advance button, in its container, leaves the window and so collects the rewards.
		advanceButtonContainer.GetComponentInChildren<F_Button>(true).OnClick = delegate(F_Button button) { ClosePopUpWindow(); };
		// A tap only starts the login; the share button is enabled later, in FBLoginComplete, when
		// LOGIN_COMPLETE arrives.
		facebookButton.OnClick = delegate(F_Button button) { FacebookManager.Instance.Login(); };
		// All three events are registered with this popup as the listener, so the single
		// RemoveListener(this) in OnDestroy drops them together.
		F_Event.RegisterEventListener(FacebookManager.LOGIN_COMPLETE, this, FBLoginComplete);
		F_Event.RegisterEventListener(FacebookManager.POST_COMPLETE, this, PostSucceeded);
		F_Event.RegisterEventListener(FacebookManager.POST_FAILED, this, PostFailed);
	}

	/// <summary>
	/// Each share button shows the coins sharing pays.
	/// </summary>
	private void SetupSocialMediaRewardText()
	{
		// The amount is written with a plus sign, e.g. a reward of 50 shows "+50".
		facebookRewardText.Text = "+" + StatTracker.Instance.GetSocialMediaCoinReward(StatTracker.SocialMedia.Facebook);
		twitterRewardText.Text = "+" + StatTracker.Instance.GetSocialMediaCoinReward(StatTracker.SocialMedia.Twitter);
		facebookSharableToggle.IsOn = true;
		twitterSharableToggle.IsOn = true;
	}
	
	protected override void OnDestroy()
	{
		base.OnDestroy();
		// Stops ShowRewardStages if the window goes away partway through, so the coroutine does
		// not go on activating objects of a destroyed window.
		StopAllCoroutines();
		F_Event.RemoveListener(this);
	}
	
	/// <summary>
	/// Leaving the window collects the set's rewards.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
		base.ExitPanel(parameters);
		// The rewards are reported only after the base exit has run.
		GeneralMissionManager.Instance.OnAllMissionRewardsCollected();
	}
	
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
		StartCoroutine(ShowRewardStages());
	}

	/// <summary>
	/// Shows the reward stages in turn, each for secondsPerRewardStage, then the buttons.
	/// </summary>
	private System.Collections.IEnumerator ShowRewardStages()
	{
		// With no stages the loop is skipped and the buttons appear at once, with no wait.
		foreach (F_Animator stage in rewardStages)
		{
			stage.gameObject.SetActive(true);
			stage.Animate(0);
			// Example: three stages at 1.5 seconds each bring up the buttons 4.5 seconds after
			// Start.
			yield return new WaitForSeconds(secondsPerRewardStage);
		}
		advanceButtonContainer.gameObject.SetActive(true);
		buttonContainer.SetActive(true);
	}
	
	private void DetermineRewardStages(MissionReward reward)
	{
		// A new list on every call, so reopening the window does not keep stages from an earlier
		// reward.
		rewardStages = new List<F_Animator>();
		AddStageForNonEmptyReward(reward.coins, coinRewardContainer);
		AddStageForNonEmptyReward(reward.lifeCrystals, lifeCrystalRewardContainer);
		AddStageForNonEmptyReward(reward.mysteryBoxes, mysteryBoxRewardContainer);
		AddStageForNonEmptyReward(reward.superMysteryBoxes, superMysteryBoxRewardContainer);
		AddStageForNonEmptyRewardFloat(reward.scoreMultiplier, scoreMultiplierRewardContainer);
	}
	
	/// <summary>
	/// A reward kind the set gives is a stage; the others stay hidden.
	/// </summary>
	private void AddStageForNonEmptyReward(int rewardAmount, F_Animator rewardContainer)
	{
		// The container is hidden whether or not it becomes a stage; only the coroutine shows it
		// again. Because the test is > 0, negative amounts count as empty.
		rewardContainer.gameObject.SetActive(false);
		if (rewardAmount > 0)
		{
			rewardStages.Add(rewardContainer);
		}
	}
	
	private void AddStageForNonEmptyRewardFloat(float rewardAmount, F_Animator rewardContainer)
	{
		rewardContainer.gameObject.SetActive(false);
		// The float amount uses an approximate zero test instead of > 0, so any clearly non-zero
		// multiplier, negative ones included, becomes a stage.
		if (!Utils.ApproximatelyZero(rewardAmount))
		{
			rewardStages.Add(rewardContainer);
		}
	}
	
	private void SetupRewardStrings(MissionReward reward)
	{
		// The main text and its shadow get the same string, e.g. 200 coins gives "+200" and a
		// multiplier of 1.5 gives "x1.5".
		coinRewardText.Text = coinRewardTextShadow.Text = "+" + reward.coins;
		lifeCrystalRewardText.Text = lifeCrystalRewardTextShadow.Text = "+" + reward.lifeCrystals;
		mysteryBoxRewardText.Text = mysteryBoxRewardTextShadow.Text = "+" + reward.mysteryBoxes;
		superMysteryBoxRewardText.Text = superMysteryBoxRewardTextShadow.Text = "+" + reward.superMysteryBoxes;
		scoreMultiplierRewardText.Text = scoreMultiplierRewardTextShadow.Text = "x" + reward.scoreMultiplier;
	}
	
	/// <summary>
	/// Signed in to Facebook, the player can share.
	/// </summary>
	private void FBLoginComplete(EventParamsInfo epi)
	{
		facebookSharableToggle.IsOn = true;
		// The button becomes usable only after a login, and PostFailed sets it back to usable.
		facebookButton.interactive = true;
	}

	/// <summary>
	/// A share pays its coins once: the button is then off.
	/// </summary>
	private void PostSucceeded(EventParamsInfo epi)
	{
		// The button and toggle are switched off before the coins are credited, and the save
		// follows so the new balance is stored.
		facebookButton.interactive = false;
		facebookSharableToggle.IsOn = false;
		PlayerInfo.Instance.coinBalance += StatTracker.Instance.GetSocialMediaCoinReward(StatTracker.SocialMedia.Facebook);
		PersistentDataManager.Save();
	}
	

	private void TwitterPostSucceeded(EventParamsInfo epi)
	{
		twitterButton.interactive = false;
		twitterSharableToggle.IsOn = false;
		PlayerInfo.Instance.coinBalance += StatTracker.Instance.GetSocialMediaCoinReward(StatTracker.SocialMedia.Twitter);
		PersistentDataManager.Save();
	}
	
	/// <summary>
	/// A failed share can be tried again.
	/// </summary>
	private void PostFailed(EventParamsInfo epi)
	{
		facebookButton.interactive = true;
		facebookSharableToggle.IsOn = true;
	}
}
