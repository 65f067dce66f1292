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
    
    public void SetupWidget(MissionData mission_data) {
    }
    private void SetupPrimaryRewardIcon(MissionReward mission_reward) {
    }
    private void SetupCompletedChallengesIcon() {
    }
}
