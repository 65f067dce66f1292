using UnityEngine;

/// <summary>
/// Holds a rank label and number plus two prize slots, primary and secondary, both of the same
/// IconAndTextDescWidget type.
/// </summary>
public class SpecialEventPrizeWidget : VerticalListWidget {
    [SerializeField]
    private LocalizableTextMeshPlus rankText;
    [SerializeField]
    private LocalizableTextMeshPlus rankNumberText;
    [SerializeField]
    private IconAndTextDescWidget primaryPrizeIconGO;
    [SerializeField]
    private IconAndTextDescWidget secondaryPrizeIconGO;
    
    /// <summary>
    /// A tier's prize: the tier and its ranks, and the reward it earns in the primary slot.
    /// </summary>
    public void SetupWidget(EventRewardRecord event_record) {
        SetRankText(event_record.tier);
        SetupPrizeIconAndDesc(primaryPrizeIconGO, event_record.rewardStringID);
        secondaryPrizeIconGO.gameObject.SetActive(false);
    }
    /// <summary>
    /// The slot's sprites show the reward's icon and its texts the reward's description, both
    /// named by the reward's id.
    /// </summary>
    private void SetupPrizeIconAndDesc(IconAndTextDescWidget icon, string reward_id) {
        icon.gameObject.SetActive(true);
        foreach (tk2dSprite sprite in icon.GetComponentsInChildren<tk2dSprite>(true)) {
            sprite.SetSprite(reward_id);
        }
        foreach (LocalizableTextMeshPlus text in icon.GetComponentsInChildren<LocalizableTextMeshPlus>(true)) {
            text.SetTerm(reward_id);
        }
    }
    /// <summary>
    /// The tier's name, and the span of ranks it covers in the selected event's leaderboard,
    /// e.g. "2-10", or a single rank.
    /// </summary>
    private void SetRankText(string tier) {
        rankText.SetTerm(tier);
        SpecialEventData eventData = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);
        LeaderboardSet leaderboardSet = eventData == null ? null : SpecialEventsData.Instance.GetLeaderboardSet(eventData.leaderboardSetID);
        if (leaderboardSet == null) {
            return;
        }
        foreach (EventTierRecord tierRecord in leaderboardSet.leaderboardRecords) {
            if (tierRecord.tier == tier) {
                rankNumberText.text = tierRecord.leaderBoardStartRank == tierRecord.leaderBoardEndRank
                    ? tierRecord.leaderBoardStartRank.ToString()
                    : tierRecord.leaderBoardStartRank + "-" + tierRecord.leaderBoardEndRank;
            }
        }
    }
}
