using UnityEngine;

public class SpecialEventLeaderBoardWidget : VerticalListWidget {
    [SerializeField]
    private LocalizableTextMeshPlus titleText;
    [SerializeField]
    private LocalizableTextMeshPlus rankTitleText;
    [SerializeField]
    private LocalizableTextMeshPlus rankNumberText;
    public F_Button LeaderboardsPopupButton;
    private string rank;
    
    /// <summary>
    /// Shows the selected event's name and asks the leaderboards for the player's rank in it.
    /// </summary>
    public void SetupWidget() {
        SpecialEventData eventData = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);
        LeaderboardsPopupButton.OnClick = LeaderboardsClick;
        if (eventData == null) {
            OnRankFromServerFailed();
            return;
        }
        titleText.SetTerm(eventData.eventNameKey);
        rankTitleText.SetTerm(eventData.leaderboardSetID);
        LeaderboardManager.self.GetUserRanking(eventData.leaderboardSetID, UserDetails.GetUserName(), OnRankFromServerSuccess, OnRankFromServerFailed);
    }
    /// <summary>
    /// The parameter hides the string field of the same name. Inside this method the field is
    /// reached only as this.rank.
    /// </summary>
    public void OnRankFromServerSuccess(RankingItem rank) {
        // No ranking item means the player has no score in the event yet.
        if (rank == null) {
            OnRankFromServerFailed();
            return;
        }
        this.rank = rank.ranking.ToString();
        rankNumberText.text = this.rank;
    }
    public void OnRankFromServerFailed() {
        rank = "-";
        rankNumberText.text = rank;
    }
    private void LeaderboardsClick(F_Button button) {
        PopUpService.Instance.Create(PopupType.Leaderboard);
    }
}
