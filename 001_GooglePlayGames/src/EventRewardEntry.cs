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
	
	public void InitAsProgressEntry(string missionId)
	{
	}

	public void InitAsRankEntry(EventTierRecord tierRecord, Reward reward)
	{
	}

	private void InitReward(RewardItem rewardWidget, Reward.Item item)
	{
	}
}
