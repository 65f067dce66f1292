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
    
    public void SetupWidget() {
    }
    /// <summary>
    /// The parameter hides the string field of the same name. Inside this method the field is
    /// reached only as this.rank.
    /// </summary>
    public void OnRankFromServerSuccess(RankingItem rank) {
    }
    public void OnRankFromServerFailed() {
    }
    private void LeaderboardsClick(F_Button button) {
    }
}
