using UnityEngine;

public class ShowRewardDetails : BaseMonoBehaviour
{
	[SerializeField]
	tk2dTextMesh reward_text;
	[SerializeField]
	tk2dSprite reward_icon;
	[SerializeField]
	int rewardIndex;

	/// <summary>
	/// Shows the granted set reward at rewardIndex: its amount and its kind's icon; with no such
	/// reward the details hide.
	/// </summary>
	void OnEnable()
	{
		System.Collections.Generic.List<MissionReward> rewards = MissionManager<GeneralMissionManager>.grantedSetRewards;
		bool shown = rewards != null && rewardIndex < rewards.Count;
		reward_text.gameObject.SetActive(shown);
		reward_icon.gameObject.SetActive(shown);
		if (!shown)
		{
			return;
		}
		MissionReward reward = rewards[rewardIndex];
		reward_text.text = reward.quantity.ToString();
		switch (reward.rewardType)
		{
			case RewardTypeIdentifier.COINS:
				reward_icon.SetSprite(MissionReward.coinIconId);
				break;
			case RewardTypeIdentifier.LIFE_CRYSTALS:
				reward_icon.SetSprite(MissionReward.lifeCrystalId);
				break;
			case RewardTypeIdentifier.MYSTERY_BOX:
				reward_icon.SetSprite(ChallengeGOPopup.ICON_MYSTERY_BOXES);
				break;
		}
	}
}
