using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pairs a goal text and a completed-challenge icon with a primary and a secondary prize slot.
/// </summary>
public class SpecialEventProgressPrizeWidget : VerticalListWidget {
    [SerializeField]
    private IconAndTextDescWidget primaryPrize;
    [SerializeField]
    private IconAndTextDescWidget secondaryPrize;
    [SerializeField]
    private TwoStateIconWidget completedChallengeIcon;
    [SerializeField]
    private LocalizableTextMeshPlus challengeGoalTextDesc;
    
    /// <summary>
    /// The mission shown: its goal, the prizes it pays and whether it is done.
    /// </summary>
    private MissionData mission;

    public void SetupWidget(MissionData mission_data) {
        mission = mission_data;
        challengeGoalTextDesc.SetTerm(mission_data.descriptionId);
        SetupPrimaryRewardIcon(mission_data.reward);
        SetupCompletedChallengesIcon();
    }
    /// <summary>
    /// Coins go in the primary slot and crystals in the secondary one; a reward of crystals only
    /// shows them in the primary slot.
    /// </summary>
    private void SetupPrimaryRewardIcon(MissionReward mission_reward) {
        bool coins = mission_reward.coins > 0;
        bool crystals = mission_reward.lifeCrystals > 0;
        SetPrize(primaryPrize, coins ? MissionReward.coinIconId : MissionReward.lifeCrystalId, coins ? mission_reward.coins : mission_reward.lifeCrystals);
        secondaryPrize.gameObject.SetActive(coins && crystals);
        if (coins && crystals) {
            SetPrize(secondaryPrize, MissionReward.lifeCrystalId, mission_reward.lifeCrystals);
        }
    }
    private void SetPrize(IconAndTextDescWidget prize, string iconId, int amount) {
        foreach (tk2dSprite sprite in prize.GetComponentsInChildren<tk2dSprite>(true)) {
            sprite.SetSprite(iconId);
        }
        foreach (TextMeshPlus text in prize.GetComponentsInChildren<TextMeshPlus>(true)) {
            text.text = amount.ToString();
        }
    }
    /// <summary>
    /// Shows the completed look once the player has done the mission.
    /// </summary>
    private void SetupCompletedChallengesIcon() {
        List<string> completed = PlayerInfo.Instance.completedMissions;
        completedChallengeIcon.gameObject.SetActive(completed != null && completed.Contains(mission.missionId));
    }
}
