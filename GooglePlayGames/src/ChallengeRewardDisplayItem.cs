/*
 * Shows one challenge's name, completion state and reward, plays the reward reveal after a race,
 * and grants the reward. Init stores the MissionData, then sets the check mark and boxes and loads
 * the reward icon and text by reward type. StartRewardAnimation and AwardReward read the same
 * stored missionData, so Init has to run before either of them. The reward value is held as a
 * string and is parsed per type, into a count, an item id or a coin amount.
 */
using UnityEngine;
using System.Collections;

public class ChallengeRewardDisplayItem : MonoBehaviour 
{
    public const string STARGLOW_FADE = "FadeAway";
    public const string PULSE = "Pulse";
    public const string SPIN_SLAM = "SpinAndSlam";
    public const string SHAKE = "Shake";
    private const string RIDER_PATH = "Art/CharacterBusts/";
    private const string GLIDER_PATH = "Art/GliderIcons/";
    private const string REWARDS_PATH = "Art/Rewards/";

    /// <summary>
    /// Uniform scales applied to the icon sprite for rider busts, glider icons and revive helmets;
    /// coin and crystal icons keep their scale.
    /// </summary>
    private const float RIDER_PPM_SCALAR = 1.75f;
    private const float GLIDER_PPM_SCALAR = 1.1f;
    private const float REVIVE_PPM_SCALAR = 0.6f;

    /// <summary>
    /// Set only by Init; every other method dereferences it.
    /// </summary>
    private MissionData missionData;

    private Reward rewardDef;
    [SerializeField]
    private tk2dSpriteFromTexture rewardIcon;
    [SerializeField]
    private LocalizableTextMeshPlus rewardText;
    [SerializeField]
    private bool desaturateIfLocked;

    [SerializeField]
    private F_Animator starAnimator;
    [SerializeField]
    private F_Animator rewardAnimator;
    [SerializeField]
    private ParticleSystem starExplosionParticle;
    [SerializeField]
    private F_Animator rewardGlowAnimator; 
    [SerializeField]
    private GameObject checkMarkIcon;  
    [SerializeField]
    private Transform completeBox;
    [SerializeField]
    private Transform incompleteBox;
    [SerializeField]
    private Transform unlockedStar;
    [SerializeField]
    private F_Animator starGlow; 
    [SerializeField]
    private LocalizableTextMeshPlus nameTextMesh;


    public void Init(MissionData missionData)
    {
        this.missionData = missionData;
        // The mission is looked up by id only to take its display name.
        Mission mission = MissionStatusManager.Instance.GetChallengeById(missionData.MissionId);
        nameTextMesh.text = mission.Name;

        HandleStarAndLock();

        SetupReward();        
    }

    private void HandleStarAndLock()
    {
        // Completed missions show the check mark and the complete box; any other status shows only
        // the incomplete box.
        checkMarkIcon.gameObject.SetActive(missionData.Status == Mission.STATUS_COMPLETED);  
        completeBox.gameObject.SetActive(missionData.Status == Mission.STATUS_COMPLETED);
        incompleteBox.gameObject.SetActive(missionData.Status != Mission.STATUS_COMPLETED);    
    }

    private void SetupReward()
    {
        string rewardType = missionData.ChallengesReward.RewardType;
        // The default label is "x" plus the raw value; the crystal, rider, glider and ability
        // cases overwrite it.
        rewardText.text = string.Format("x{0}", missionData.ChallengesReward.RewardValue);
        // The value is converted before the switch, so every reward type, riders and gliders
        // included, must carry a numeric RewardValue.
        int rewardValue = System.Convert.ToInt32(missionData.ChallengesReward.RewardValue);
        switch (rewardType)
        {
            case Mission.REWARD_TYPE_COINS:              
                //Make the json call to get the image for the coin, if none set default
                rewardIcon.texture = Resources.Load<Texture2D>(UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.COINS_PATH) != null ? UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.COINS_PATH) : "Art/Rewards/icon_bagofcoins");
                break;
            case Mission.REWARD_TYPE_CRYSTALS:
                // The shown count is scaled to match what AwardReward grants; a value of 3 shows
                // x(3 × LIFECRYSTAL_MULITLPLE).
                rewardValue *= WebserverConstants.LIFECRYSTAL_MULITLPLE;
                rewardText.text = string.Format("x{0}", rewardValue);
                rewardIcon.texture = Resources.Load<Texture2D>(UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.CRYSTALS_PATH) != null ? UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.CRYSTALS_PATH) : "Art/Rewards/life_crystal");
                break;
            case Mission.REWARD_TYPE_RIDERS:
                // The raw value is used both as the bust file name and as the ItemId for finding
                // the rider unlock, so the unlock must exist in the game data.
                rewardIcon.texture = Resources.Load<Texture2D>("Art/CharacterBusts/" + missionData.ChallengesReward.RewardValue);
                Rider rider = PlayerInfo.CreatePlayerInfo().gameData.RiderUnlocks.Find(x => x.ItemId == missionData.ChallengesReward.RewardValue).GetItem();
                rewardText.text = rider.RiderName;
                rewardIcon.scale = (Vector3.one * RIDER_PPM_SCALAR);
                break;
            case Mission.REWARD_TYPE_GLIDERS:
                // The glider unlock is matched by ItemId, and its icon is then loaded from
                // GLIDER_PATH plus that id.
                Glider glider = PlayerInfo.CreatePlayerInfo().gameData.GliderUnlocks.Find(x => x.ItemId == missionData.ChallengesReward.RewardValue).GetItem();
                rewardIcon.texture = Resources.Load<Texture2D>(GLIDER_PATH + glider.ItemId);
                rewardText.text = glider.GliderName;
                rewardIcon.scale = (Vector3.one * GLIDER_PPM_SCALAR);
                break;
            case Mission.REWARD_TYPE_REVIVE:                
                rewardIcon.texture = Resources.Load<Texture2D>(UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.HELMETS_PATH) != null ? UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.HELMETS_PATH) : REWARDS_PATH + "icon_voodooSkull");
                rewardIcon.scale = (Vector3.one * REVIVE_PPM_SCALAR);
                break;
            case Mission.REWARD_ABILITY:
                UWS.Ability ability = PlayerInfo.CreatePlayerInfo().gameData.AbilityItems.Find(x => x.itemId == missionData.ChallengesReward.RewardValue);
                rewardIcon.texture = Resources.Load<Texture2D>(UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.ABILITIES_PATH) != null ? UWS_Control.Instance.gameData.GetAttributeValue(WebserverConstants.GameSettings.ABILITIES_PATH) : REWARDS_PATH + "icon_voodooSkull");
                // The label is the displayName of the ability config whose abilityID equals the
                // ability's presentation Title.
                rewardText.text = UWS.AbilityManager.AbilityConfigs.Find(x => x.abilityID == ability.baseInfo.statics.presentation.Title).presentation.displayName;
                break;
            default:
                // An unknown type keeps the "x" label and whatever icon the sprite already had.
                Debug.LogError("Reward type " + rewardType + " loaded, no handling setup for it.", this);
                break;
        }

        gameObject.SetActive(true);
    }

    public void StartRewardAnimation()
    {
        Mission mission = MissionStatusManager.Instance.GetChallengeById(missionData.MissionId);
        // Plays only for a completed mission whose claim status is CLAIM_POSTRACE; otherwise
        // nothing is shown or started.
        if ((mission.Status != Mission.STATUS_COMPLETED) || !(mission.ClaimStatus == Mission.CLAIM_POSTRACE))
        {
            return;
        }

        // Disabling is suppressed before the animators' objects are activated; it is set again
        // after the wait in RewardAnimation.
        starAnimator.SuppressDisabling = true;
        rewardGlowAnimator.SuppressDisabling = true;
        rewardAnimator.SuppressDisabling = true;
        gameObject.SetActive(true);
        starAnimator.gameObject.SetActive(true);
        rewardGlowAnimator.gameObject.SetActive(true);
        rewardAnimator.gameObject.SetActive(true);
        StartCoroutine(RewardAnimation());
    }

    IEnumerator RewardAnimation()
    {
        // After one second the unlocked star is shown, the star burst plays and the reward runs
        // its spin-and-slam clip.
        yield return new WaitForSeconds(1.0f);
        starAnimator.SuppressDisabling = true;
        rewardGlowAnimator.SuppressDisabling = true;
        rewardAnimator.SuppressDisabling = true;
        unlockedStar.gameObject.SetActive(true);
        starExplosionParticle.Play();
        rewardAnimator.Play(SPIN_SLAM);
    }

    void TurnOffAll()
    {
        starAnimator.gameObject.SetActive(false);
        rewardGlowAnimator.gameObject.SetActive(false);
        rewardAnimator.gameObject.SetActive(false);
    }

    /// <summary>
    /// Grants the stored reward by type, parsing RewardValue as a rider id, glider id, ability
    /// purchase id, coin amount, crystal count or helmet count.
    /// </summary>
    public void AwardReward()
    {
        if (this.missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_RIDERS)
        {
            PlayerInfo.Instance.UnlockAndPurchaseRider(int.Parse(this.missionData.ChallengesReward.RewardValue));
        }
        else if (this.missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_GLIDERS)
        {

            PlayerInfo.Instance.SaveData.AddGlider(int.Parse(missionData.ChallengesReward.RewardValue));
            ConfirmPurchase.UpdateGliderSave(int.Parse(missionData.ChallengesReward.RewardValue));
        }
        else if (this.missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_ABILITY)
        {
            UWS.PersistManager.Instance.PurchaseManager.MakePurchaseViaScript(
                int.Parse(missionData.ChallengesReward.RewardValue),
                UWS.RewardCurrency.UBI);
        }
        else if (this.missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_COINS)
        {
            PlayerInfo.Instance.AddCoins(float.Parse(missionData.ChallengesReward.RewardValue));
        }
        else if (this.missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_CRYSTALS)
        {
            // Crystal rewards add RewardValue times LIFECRYSTAL_MULITLPLE lives, matching the displayed amount.
            int lifeCount = System.Convert.ToInt32(missionData.ChallengesReward.RewardValue) * WebserverConstants.LIFECRYSTAL_MULITLPLE;
            for (int i = 0; i < lifeCount; ++i)
            {

                PlayerInfo.Instance.IncrementLife();
            }
        }
        else if (missionData.ChallengesReward.RewardType == Mission.REWARD_TYPE_REVIVE)
        {
            PlayerInfo.Instance.SaveData.AddHelmet(PlayerInfo.HELMET_VOODOO, int.Parse(missionData.ChallengesReward.RewardValue));
        }

        // The game data is sent at once after every branch, including when no type matched.
        UWS_Control.Instance.PutGameRequest(RequestType.IMMEDIATE);
    }
}
