using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// One row of an event's rewards. It serves as either a progress entry or a rank entry, each with
/// its own root.
/// </summary>
public class EventRewardEntry : MonoBehaviour
{
	[SerializeField] private GameObject progressRewardRoot;
	[SerializeField] private GameObject rankRewardRoot;

	[SerializeField] private TextMeshPlus rankText;
	[SerializeField] private tk2dSpriteFromTexture progressIcon;
	[SerializeField] private tk2dSprite progressCheckmark;
	[SerializeField] private TextMeshPlus progressTarget;
	
	/// <summary>
	/// Serializable so the rewards list can be filled in the inspector. Each item can show a
	/// currency, a rider or a glider.
	/// </summary>
	[Serializable] public class RewardItem
	{
		public GameObject root;
		public tk2dSprite currencyIcon;
		public GameObject riderRoot;
		public GameObject riderAttachPoint;
		public GameObject gliderRoot;
		public GameObject gliderAttachPoint;
		public TextMeshPlus amountText;
	}
	
	[SerializeField] private List<RewardItem> rewards;
	
	/// <summary>
	/// A mission of the event: its target, ticked once the player has completed it.
	/// </summary>
	public void InitAsProgressEntry(string missionId)
	{
		progressRewardRoot.SetActive(true);
		rankRewardRoot.SetActive(false);

		progressIcon.Load(EventRewardItem.REWARDS_PATH + missionId);
		progressTarget.text = Localize.text(missionId);
		List<string> completed = PlayerInfo.Instance.completedMissions;
		progressCheckmark.gameObject.SetActive(completed != null && completed.Contains(missionId));
	}

	/// <summary>
	/// A tier of the leaderboard: the ranks it spans, e.g. "2-10", and what the reward gives, an
	/// item to a widget; widgets left over are hidden.
	/// </summary>
	public void InitAsRankEntry(EventTierRecord tierRecord, Reward reward)
	{
		progressRewardRoot.SetActive(false);
		rankRewardRoot.SetActive(true);

		rankText.text = tierRecord.leaderBoardStartRank == tierRecord.leaderBoardEndRank
			? tierRecord.leaderBoardStartRank.ToString()
			: tierRecord.leaderBoardStartRank + "-" + tierRecord.leaderBoardEndRank;

		for (int i = 0; i < rewards.Count; i++)
		{
			if (i < reward.rewardItems.Count)
			{
				InitReward(rewards[i], reward.rewardItems[i]);
			}
			else
			{
				rewards[i].root.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A character shows as its model on the rider or glider attach point; anything else as its
	/// currency icon with the amount.
	/// </summary>
	private void InitReward(RewardItem rewardWidget, Reward.Item item)
	{
		rewardWidget.root.SetActive(true);
		bool character = item.RewardType == Reward.Item.ItemType.Character;
		bool rider = character && CharacterDataManager.GetInstance().GetRider(item.RewardID) != null;
		rewardWidget.currencyIcon.gameObject.SetActive(!character);
		rewardWidget.riderRoot.SetActive(rider);
		rewardWidget.gliderRoot.SetActive(character && !rider);
		if (rider)
		{
			DisplayManager.GetInstance().PushTargetToRiderDisplay(rewardWidget.riderAttachPoint.transform, display => display.name = item.RewardID);
		}
		else if (character)
		{
			DisplayManager.GetInstance().PushTargetToGliderDisplay(rewardWidget.gliderAttachPoint.transform, display => display.name = item.RewardID);
		}
		else
		{
			rewardWidget.currencyIcon.SetSprite(item.SpriteFilename);
			rewardWidget.amountText.text = item.ItemCount.ToString();
		}
	}
}
