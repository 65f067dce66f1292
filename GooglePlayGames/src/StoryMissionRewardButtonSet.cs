/*
 * Shows a story mission set's rewards as a row of reward buttons and counts how many are used.
 * When the set becomes claimable, Setup builds the buttons once, one button per kind each reward
 * grants. HandleUpdatedRewards then adds one more button if room remains, and all buttons show as
 * claimable; on mission complete they show as claimed. Buttons report clicks back to
 * HandleUpdatedRewards, which counts the use and may fill the next free position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class StoryMissionRewardButtonSet : BaseMonoBehaviour, F_EventListener
{
    [SerializeField]
    List<GameObject> rewardButtonPositions;

    /// <summary>
    /// Parallel lists: a created button and its claim state selector share an index.
    /// </summary>
    List<RewardButton> rewardButtons;
    List<ClaimableStateSelector> rewardButtonStates;
    /// <summary>
    /// Rewards used so far; HandleUpdatedRewards also uses it as the index of the next set reward
    /// to show.
    /// </summary>
    int rewardsUsed;
    /// <summary>
    /// The first serialized position, kept hidden as the template each button is copied from.
    /// </summary>
    GameObject rewardButtonProgenitor;
    MissionReward unclaimedReward;
    MissionSetData missionSet;
    
    protected override void Start() {
        base.Start();
        
        ListenFor(StoryMissionClaimableEvent.STORY_MISSION_CLAIMABLE, OnStoryClaimable);
		ListenFor(MissionManager<StoryMissionManager>.Event.MISSION_COMPLETE, OnStoryComplete);
    }
    
    protected override void OnDestroy() {
        base.OnDestroy();
        RemoveListener(StoryMissionClaimableEvent.STORY_MISSION_CLAIMABLE, OnStoryClaimable);
        RemoveListener(MissionManager<StoryMissionManager>.Event.MISSION_COMPLETE, OnStoryComplete);
    }
    
	private void OnStoryClaimable(EventParamsInfo epi) {
        StoryMissionClaimableEvent claimableEvent = (StoryMissionClaimableEvent)epi;
		missionSet = claimableEvent.missionSet;
		
		Setup();
        HandleUpdatedRewards(null);
		// Runs after the buttons exist, so every selector created so far gets the state.
		SetClaimButtonStates(ClaimableStateSelector.Progress.Claimable);
	}

	private void OnStoryComplete(EventParamsInfo epi) {
		SetClaimButtonStates(ClaimableStateSelector.Progress.Claimed);
	}
	
	void Setup() {
		if(rewardButtons != null) {
			// HACK To init the panel after it is closed
			return;
		}
		
		rewardButtonStates = new List<ClaimableStateSelector>();
		rewardButtons = new List<RewardButton>();
		
		// Removing the template from the position list leaves the rest free for copies. Setup
		// returns early once rewardButtons exists, so this runs once.
		rewardButtonProgenitor = rewardButtonPositions[0];
		rewardButtonProgenitor.SetActive(false);
		
		rewardButtonPositions.Remove(rewardButtonProgenitor);
		
		MissionReward[] pRewards = missionSet.reward;
		// The stack pops the rewards from last to first.
		Stack<MissionReward> rewards = new Stack<MissionReward>(pRewards);
		while(rewards.Count > 0) {
			MissionReward reward = rewards.Pop();
			
			// make 1 copy per reward, up to a max of 5
			if(!Utils.ApproximatelyZero(reward.exp) && rewardButtonPositions.Count > 0)
				ClearExpFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
			
			if(reward.coins > 0 && rewardButtonPositions.Count > 0)
				ClearCoinsFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
			
			if(reward.lifeCrystals > 0 && rewardButtonPositions.Count > 0)
				ClearCrystalsFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
			
			if(reward.mysteryBoxes > 0 && rewardButtonPositions.Count > 0)
				ClearMysteryBoxesFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
			
			// A reward naming a known character can add two buttons: an unlock when the rider is
			// not yet purchased, and a max rider either way.
			var existingCharacter = Character.FindByKey(reward.character);
			if(existingCharacter != null)
			{
				if(!existingCharacter.isPurchased && rewardButtonPositions.Count > 0)
				ClearUnlockRiderFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
				
				if(rewardButtonPositions.Count > 0)
				ClearMaxRiderFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
				
			}
			
			if(!string.IsNullOrEmpty(reward.glider) && rewardButtonPositions.Count > 0) {
				Glider glider = Glider.FindByKey(reward.glider);
					
				// HACK - no unlocking gliders via glider part reward.
				if(glider != null && rewardButtonPositions.Count > 0) {
					// Set on the source reward before copying, so the copy starts with a quantity
					// of 1.
					reward.quantity = 1;
					ClearGliderPartFromReward(AddRewardButton(reward.CreateCopyWithNewId()));
				}
			}
		}
        
		if(rewardButtons.Count == 0) // ALWAYS show at least 1
		{
			Hashtable data = new Hashtable();
            data.Add("glidername", "standard");
            UIMission uiMission = new UIMission(data);
            
			// With no button made, a standard glider part with quantity 1 gets a button of its
			// own.
			var newReward = new MissionReward(RewardTypeIdentifier.GLIDER_PART, uiMission.rewardText, 1);
			ClearUnclaimedFromReward(newReward, true);
		}
	}
    
	/// <summary>
	/// Makes a copy of the template button at the next free position, showing the reward. A
	/// click on it hands the button to HandleUpdatedRewards.
	/// </summary>
	RewardButton AddRewardButton(MissionReward reward) {
		// Takes the first free position; RemoveAt(0) throws when none is left.
		GameObject position = rewardButtonPositions[0];
		rewardButtonPositions.RemoveAt(0);
		
		GameObject buttonObject = (GameObject)Instantiate(rewardButtonProgenitor);
		// The copy sits at the position's origin.
		buttonObject.transform.parent = position.transform;
		buttonObject.transform.localPosition = Vector3.zero;
		buttonObject.SetActive(true);
		
		RewardButton rewardButton = buttonObject.GetComponentInChildren<RewardButton>();
		rewardButton.reward = reward;
		rewardButton.RewardGivenHandler = HandleUpdatedRewards;
		rewardButtons.Add(rewardButton);
		rewardButtonStates.Add(buttonObject.GetComponentInChildren<ClaimableStateSelector>());
		return rewardButton;
	}
	
	/// <summary>
	/// Gives the reward a button of its own when it has none yet.
	/// </summary>
	void ClearUnclaimedFromReward(MissionReward reward, bool addButton) {
		if(addButton)
			AddRewardButton(reward);
	}
    
    void SetClaimButtonStates(ClaimableStateSelector.Progress claimState) {
        foreach(var button in rewardButtonStates) {
            button.SetState(claimState);
        }
    }
	
	void ClearExpFromReward(RewardButton rewardButton)
	{
		var missionReward = rewardButton.reward;
		
		// The quantity shows this kind's amount.
		missionReward.quantity = missionReward.exp;
		// Reassigning the reward makes the button redraw with the new quantity, since the setter
		// calls UpdateDisplay.
		rewardButton.reward = missionReward;
		
		ClearUnclaimedFromReward(missionReward, false);
	}
	
	void ClearCoinsFromReward(RewardButton rewardButton)
	{
		var missionReward = rewardButton.reward;
		
		missionReward.quantity = missionReward.coins;
		rewardButton.reward = missionReward;
		
		ClearUnclaimedFromReward(missionReward, false);
	}
	
	void ClearCrystalsFromReward(RewardButton rewardButton)
	{
		var missionReward = rewardButton.reward;
		
		missionReward.quantity = missionReward.lifeCrystals;
		rewardButton.reward = missionReward;
		
		ClearUnclaimedFromReward(missionReward, false);
	}
	
	void ClearMysteryBoxesFromReward(RewardButton rewardButton)
	{
		var missionReward = rewardButton.reward;
		
		missionReward.quantity = missionReward.mysteryBoxes;
		rewardButton.reward = missionReward;
		
		ClearUnclaimedFromReward(missionReward, false);
	}
	
	void ClearUnlockRiderFromReward(RewardButton rewardButton)
	{
		var reward = rewardButton.reward;
        
        Hashtable data = new Hashtable();
        data.Add("charactername", reward.character);
        UIMission uiMission = new UIMission(data);

        reward.quantity = 1;
        // The copy becomes a single unlock for its character, with the character as the parameter
        // RewardButton builds its text from, and the display text from UIMission.
        reward.rewardType = RewardTypeIdentifier.UNLOCK_CHARACTER;
        reward.paramString = reward.character;
        reward.displayText = uiMission.rewardText;
        
		rewardButton.reward = reward;
		
		ClearUnclaimedFromReward(reward, false);
	}
	
	void ClearMaxRiderFromReward(RewardButton rewardButton)
	{
		var reward = rewardButton.reward;
        
        Hashtable data = new Hashtable();
        data.Add("charactername", reward.character);
        UIMission uiMission = new UIMission(data);

        reward.quantity = 1;
        // The same as the unlock, but typed MAX_RIDER.
        reward.rewardType = RewardTypeIdentifier.MAX_RIDER;
        reward.paramString = reward.character;
        reward.displayText = uiMission.rewardText;
        
		rewardButton.reward = reward;
		
		ClearUnclaimedFromReward(reward, false);
	}
	
	void ClearGliderPartFromReward(RewardButton rewardButton)
	{
		var reward = rewardButton.reward;
        
        Hashtable data = new Hashtable();
        data.Add("glidername", reward.glider);
        UIMission uiMission = new UIMission(data);

        reward.quantity = 1;
        // The copy becomes a single glider part named by the reward's glider.
        reward.rewardType = RewardTypeIdentifier.GLIDER_PART;
        reward.paramString = reward.glider;
        reward.displayText = uiMission.rewardText;
        
		rewardButton.reward = reward;
		
		ClearUnclaimedFromReward(reward, false);
	}
    
	private void HandleUpdatedRewards(RewardButton claimedButton) {
		MarkRewardAsClaimed(claimedButton);

		// Stops once every set reward is used or no position is free. Example: when called with
		// null at claimable time, with rewardsUsed 0 and a free position, it adds a button for
		// reward 0, and rewardsUsed becomes 1.
		if(rewardsUsed >= missionSet.reward.Length || rewardButtonPositions.Count == 0)
			return;
		
		ClearUnclaimedFromReward(missionSet.reward[rewardsUsed], true);
		++rewardsUsed;
	}
	
	void MarkRewardAsClaimed(RewardButton claimedButton) {
		// A null button, or one with no reward, is not counted.
		if(claimedButton == null)
			return;
		
		MissionReward reward = claimedButton.reward;
		if(reward == null)
			return;
		
        ++rewardsUsed;
	}
    
    void CheckForAllRewardsCollected() {
        // Everything is collected when every button's reward is null.
        var allRewardsClaimed = rewardButtons.TrueForAll(item => item.reward == null);
        
        if(allRewardsClaimed) {
            // Sets 1-5 to 5-5 move to the next area and close the popup after 2 seconds; any other
            // set closes it at once.
            switch(missionSet.id) {
			case "1-5":
			case "2-5":
			case "3-5":
			case "4-5":
			case "5-5":
				SingletonManager<StoryMissionManager>.instance.MoveToNextArea();
				YieldManager.StartWaitForSeconds(2.0f, delegate {
					UIManager.instance.StartClosingPopup();
				});
                break;

            default:
                UIManager.instance.StartClosingPopup();
                break;
            }
        }
        else {
            bool missionFinished = true;
            foreach(var rewardButton in rewardButtons) {
                if(rewardButton.reward != null) {
                    // We've found rewards still to be given, so our story mission has not finished.
                    missionFinished = false;
                }
            }
            
            if(missionFinished) {
                StoryMissionManager.instance.EarnStoryProgress(1);
            }
        }
	}
}
