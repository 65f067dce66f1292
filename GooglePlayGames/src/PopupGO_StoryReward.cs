/*
 * Shows a story reward. parameters[0] is the map node whose name titles the window and its shadow,
 * and parameters[1] is the reward. Claiming exits as OK.
 */
using UnityEngine;

public class PopupGO_StoryReward : PopUpGOAbstract
{
    [SerializeField] private LocalizableTextMeshPlus titleText;
    [SerializeField] private LocalizableTextMeshPlus titleShadow;
    [SerializeField] private tk2dSpriteFromTexture rewardIcon;
    [SerializeField] private LocalizableTextMeshPlus rewardText;
    private MapNodeDefinition mapNode;
    [SerializeField] private F_Button claimButton;
    private Reward rewardDef = null;
    
    public override void CreatePopUpWindow(params object[] parameters)
    {
        SetupPopup();
    }

    void SetupPopup()
    {
        mapNode = (MapNodeDefinition)parameters[0];
        rewardDef = (Reward)parameters[1];

        claimButton.OnClick = OnClaimClick;

        titleText.SetText(mapNode.name);
        titleShadow.SetText(mapNode.name);

        // Only crystal, coin and level-02 costume rewards fill the icon and text; any other type
        // leaves both as they are.
        switch (rewardDef.type)
        {
            case Reward.RewardType.CRYSTALS:
            case Reward.RewardType.COINS:
            case Reward.RewardType.LEVEL02_COSTUME:
                rewardIcon.Load(rewardDef.icon, CoreDefinitions.USER);
                rewardText.SetText(rewardDef.description);
                break;
	        }
    }

    void OnDestroy()
    {
        claimButton.OnClick = null;
        base.OnDestroy();
    }

    void OnClaimClick(F_Button button)
    {
        claimButton.OnClick = null;
        ExitPanel(new string[]{ExitButtonResult.OK.ToString()});
    }
}
