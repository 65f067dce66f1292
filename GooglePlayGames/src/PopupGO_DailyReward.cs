/*
 * Shows a daily reward. From the DailyRewardDefinition in parameters[0] it shows the first
 * reward's icon and text and a header chosen by where the reward came from, and it exits as OK on
 * claim.
 */
using UnityEngine;

public class PopupGO_DailyReward : PopUpGOAbstract
{
    public const string VIDEO_REWARD_HEADER = "ui_video_reward";
    public const string DAILY_LOGIN_HEADER = "ui_dailyreward_title";
    public const string DEFAULT_HEADER = "mis_reward";

    [SerializeField] private tk2dSpriteFromTexture rewardIcon;
    [SerializeField] private LocalizableTextMeshPlus rewardText;

    private DailyRewardDefinition rewardDef;
    [SerializeField] private F_Button claimButton = null;
    [SerializeField] private LocalizableTextMeshPlus header = null;
    
    public override void CreatePopUpWindow(params object[] parameters)
    {
        SetupPopup();
    }

    private void SetupPopup()
    {
        // Only rewards[0] is displayed; later entries are not shown here.
        rewardDef = parameters[0] as DailyRewardDefinition;
        
        claimButton.OnClick += OnClaimClick;

        // A rental carries the character id in data[0] and the type name in data[1]; "ATHLETE"
        // selects team data and any other name selects glider data.
        if (rewardDef.rewards[0].type == Reward.RewardType.rentals)
        {
            Reward reward = rewardDef.rewards[0];
            string characterId = (string)reward.data[0];
            string type = (string)reward.data[1];

            CharacterData data = type == CharacterData.CharacterType.ATHLETE.ToString() ? CharacterDataManager.GetInstance().GetTeamData() : CharacterDataManager.GetInstance().GetGliderData();
            CharacterDefinition characterDef = data.GetByID(characterId) as CharacterDefinition;

            rewardIcon.Load(characterDef.HighResIcon, CoreDefinitions.USER);
            rewardText.Localize();
        }
        else if (rewardDef.rewards[0].type == Reward.RewardType.LEVEL02_COSTUME &&
                 RunMode.Instance.FeatureSettings.isLevel02CostumeUnlocked)
        {
            // A LEVEL02_COSTUME reward shows the selected rider's level-02 costume icon only when
            // that feature is unlocked; otherwise it falls to the generic icon and description.
            CharacterDataManager characterManager = CharacterDataManager.GetInstance();
            string iconPath = characterManager.GetRider(characterManager.GetTeamData().CharacterID).GetLevel02CostumeInfo().highResIcon;
            rewardIcon.Load(iconPath, CoreDefinitions.USER);
            rewardText.Localize();
        }
        else
        {
            rewardIcon.Load(rewardDef.rewards[0].icon, CoreDefinitions.USER);
            rewardText.SetText(rewardDef.rewards[0].description);
        }

        // VIDEO_AD and LOGIN rewards get their own headers; any other type keeps the generic
        // reward header.
        string headerLoc = DEFAULT_HEADER;

        switch (rewardDef.rewardType)
        {
            case DailyRewardDefinition.DailyRewardType.VIDEO_AD:
                headerLoc = VIDEO_REWARD_HEADER;
                break;
            case DailyRewardDefinition.DailyRewardType.LOGIN:
                headerLoc = DAILY_LOGIN_HEADER;
                break;
        }
        
        header.SetText(headerLoc);
    }

    void OnDestroy()
    {
        claimButton.OnClick -= OnClaimClick;
    }

    void OnClaimClick(F_Button button)
    {
        // Unhooked before exiting so a second tap does nothing.
        claimButton.OnClick -= OnClaimClick;
        ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
    }
}
