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
    
    public void SetupWidget(EventRewardRecord event_record) {
    }
    private void SetupPrizeIconAndDesc(IconAndTextDescWidget icon, string reward_id) {
    }
    private void SetRankText(string tier) {
    }
}
