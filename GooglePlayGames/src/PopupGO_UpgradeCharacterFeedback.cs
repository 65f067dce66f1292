/*
 * Shows upgrade feedback for a rider or glider given by parameters[0] (type) and parameters[1]
 * (id). It asks the display manager to place a model under riderRoot; when the callback arrives,
 * the tagged mesh moves to playerMeshAnchor and starts its looping animation. SetupPopup fills the
 * title, icon, reward text and perk section from the character's level and upgrade data. Claiming
 * a glider exits as OK at once. Claiming a rider plays a reveal animation, and a coroutine exits
 * as OK once it has nearly finished.
 */
using System.Collections;
using UnityEngine;

public class PopupGO_UpgradeCharacterFeedback : PopUpGOAbstract
{
    [SerializeField] private TextMeshPlus title;
    [SerializeField] private tk2dSpriteFromTexture rewardIcon;
    [SerializeField] private LocalizableTextMeshPlus rewardText;
    [SerializeField] private F_Button claimButton;

    private CharacterData.CharacterType type;
    private string characterID;
    [SerializeField] private GameObject riderRoot;
    [SerializeField] private GameObject riderRootDestination;
    [SerializeField] private Transform playerMeshAnchor;
    /// <summary>
    /// Set in OnRiderCreated or OnGliderCreated; a rider claim reads it, so it needs the model to
    /// have arrived first.
    /// </summary>
    private Animator playerAnimator;

    private RiderDefinition riderDef;
    private GliderDefinition gliderDef;

    /// <summary>
    /// True when the character can level no further: a rider at the last upgrade table index, or a
    /// glider at or past its levels.
    /// </summary>
    private bool isMaxed;
    [SerializeField] private GameObject perkUnlockedRoot;
    [SerializeField] private GameObject perkLockedRoot;
    [SerializeField] private TextMeshPlus perkDescText;
    [SerializeField] private tk2dSpriteFromTexture perkIcon;

    public override void CreatePopUpWindow(params object[] parameters)
    {
        type = (CharacterData.CharacterType)parameters[0];
        characterID = (string)parameters[1];

        // Types other than ATHLETE and GLIDER get no model.
        if (type == CharacterData.CharacterType.ATHLETE)
        {
            DisplayManager.GetInstance().PushTargetToRiderDisplay(riderRoot.transform, OnRiderCreated);
        }
        else if (type == CharacterData.CharacterType.GLIDER)
        {
            DisplayManager.GetInstance().PushTargetToGliderDisplay(riderRoot.transform, OnGliderCreated);
        }
        
        SetupPopup();
    }
	
    void SetupPopup()
    {
        CharacterData characterData = CharacterDataManager.GetInstance().GetData(type);
        CharacterDefinition characterDef = characterData.GetByID(characterID) as CharacterDefinition;

        if (type == CharacterData.CharacterType.ATHLETE)
        {
            riderDef = characterDef as RiderDefinition;

            // A rider with no perk shows its portrait; a rider with a perk shows the perk icon.
            if (riderDef.perk == "")
            {
                rewardIcon.Load(riderDef.HighResIcon);
            }
            else
            {
                rewardIcon.Load(CharacterPerkManager.PERK_ICON_PATH + riderDef.PerkIcon);
            }

            // The first PERK entry at or below the rider's level decides: a lower level shows the
            // unlocked section and an equal level the locked one. If no entry qualifies, both
            // sections keep their scene state. Example: with PERK entries at levels 2 and 5, a
            // level-3 rider gets the unlocked section and a level-2 rider the locked one.
            for (int i = 0; i < riderDef.upgradeTable.Length; i++)
            {
                if (riderDef.perk != "" && riderDef.upgradeTable[i].type == RiderUpgradeData.UpgradeType.PERK)
                {
                    if (riderDef.upgradeTable[i].level < riderDef.level)
                    {
                        SetupPerkSection(true);
                        UpdatePerkInfo(riderDef);
                        break;
                    }
                    else if (riderDef.upgradeTable[i].level == riderDef.level)
                    {
                        SetupPerkSection(false);
                        UpdatePerkInfo(riderDef);
                        break;
                    }
                }
            }
            
            // Example: a table of 5 entries (indices 0-4) makes level 4 or above maxed, while
            // level 3 reads entry 4 as the next reward.
            isMaxed = riderDef.level >= riderDef.upgradeTable.Length - 1;

            if (isMaxed)
            {
                title.Text = Localizer.GetInstance().GetLocalization("ui_update_rider");
                rewardText.SetText("ui_max_level_reached");
            }
            else
            {
                title.Text = Localizer.GetInstance().GetLocalization("ui_update_rider");
                RiderUpgradeLevelData levelData = riderDef.upgradeTable[riderDef.level + 1];

                if (levelData.nextRewardType == RiderUpgradeData.UpgradeType.SPEED)
                {
                    // The small-increase text has its %s replaced by the localized name of speed.
                    rewardText.SetText(Localizer.GetInstance().GetLocalization("ui_item_increase_small_str").Replace("%s", Localizer.GetInstance().GetLocalization("COMP_speed")));
                }
                else if (levelData.nextRewardType == RiderUpgradeData.UpgradeType.PERK)
                {
                    RiderDefinition nextRiderDef = CharacterLoader.GetInstance().AthleteDatabase.GetRiderByID(riderDef.ID);
                    RiderUpgradeLevelData nextLevelData = nextRiderDef.upgradeTable[nextRiderDef.level + 1];

                    rewardText.SetText(Localizer.GetInstance().GetLocalization("ui_item_increase_small_str").Replace("%s", Localizer.GetInstance().GetLocalization("ptm_gamestore_perk")));

                    CharacterPerkManager.PerkType perkType = CharacterPerkManager.GetTypeFromKeyID(riderDef.perk);
                    perkIcon.Load(CharacterPerkManager.PERK_ICON_PATH + riderDef.PerkIcon);
                    
                    // The perk title depends on level: level 1 gives the first title of each pair
                    // and any other level the second; other perk types keep ui_update_rider.
                    switch (perkType)
                    {
                        case CharacterPerkManager.PerkType.REVIVE:
                            if (riderDef.level == 1)
                            {
                                title.Text = Localizer.GetInstance().GetLocalization("ui_nbl_fullname");
                            }
                            else
                            {
                                title.Text = Localizer.GetInstance().GetLocalization("ui_ndl_fullname");
                            }
                            break;
                        case CharacterPerkManager.PerkType.SHIELD:
                            if (riderDef.level == 1)
                            {
                                title.Text = Localizer.GetInstance().GetLocalization("ui_nbs_fullname");
                            }
                            else
                            {
                                title.Text = Localizer.GetInstance().GetLocalization("ui_nds_fullname");
                            }
                            break;
                    }
                }
            }
        }
        else if (type == CharacterData.CharacterType.GLIDER)
        {
            gliderDef = characterDef as GliderDefinition;
            rewardIcon.Load(CharacterLoader.GLIDER_ART_PREFIX + gliderDef.Asset);

            // Gliders are maxed at level >= levels, whereas riders compare against the last table
            // index.
            isMaxed = gliderDef.level >= gliderDef.levels;

            if (isMaxed)
            {
                title.Text = Localizer.GetInstance().GetLocalization("ptm_charstore_maxed");
                rewardText.SetText("ui_max_level_reached");
            }
            else
            {
                title.Text = Localizer.GetInstance().GetLocalization("ui_update_glider");
                rewardText.SetText(gliderDef.name);
            }
        }

        claimButton.OnClick += OnClaimClick;
    }

    private void SetupPerkSection(bool perkUnlocked)
    {
        perkUnlockedRoot.SetActive(perkUnlocked);
        perkLockedRoot.SetActive(!perkUnlocked);
    }

    /// <summary>
    /// Finds the mesh by the "Rider" tag rather than using newRider, moves it under
    /// playerMeshAnchor at zero position and rotation, and forces the looping run animation. It
    /// then destroys the object passed in.
    /// </summary>
    void OnRiderCreated(GameObject newRider)
    {
        GameObject riderMesh = GameObject.FindGameObjectWithTag("Rider");
        riderMesh.transform.parent = playerMeshAnchor;
        riderMesh.transform.localPosition = Vector3.zero;
        riderMesh.transform.localRotation = Quaternion.Euler(0, 0, 0);

        playerAnimator = riderMesh.GetComponentInChildren<Animator>();
        PlayerAnimator player = riderMesh.GetComponentInChildren<PlayerAnimator> ();
		player.SetAnimator (playerAnimator);
        player.ForceLoopingRunAnimation (true);
        
        Destroy(newRider);
    }
    
    /// <summary>
    /// Same steps as OnRiderCreated, using the "Glider" tag and the glide animation.
    /// </summary>
    void OnGliderCreated(GameObject newGlider)
    {
        GameObject riderMesh = GameObject.FindGameObjectWithTag("Glider");
        riderMesh.transform.parent = playerMeshAnchor;
        riderMesh.transform.localPosition = Vector3.zero;
        riderMesh.transform.localRotation = Quaternion.Euler(0, 0, 0);

        playerAnimator = riderMesh.GetComponentInChildren<Animator>();
        PlayerAnimator player = riderMesh.GetComponentInChildren<PlayerAnimator> ();
        player.SetAnimator (playerAnimator);
        player.ForceCharacterGlideAnimation ();
        
        Destroy(newGlider);
    }
    
    void OnDestroy()
    {
        claimButton.OnClick -= OnClaimClick;
        base.OnDestroy();
    }

    /// <summary>
    /// For a rider, the animation is reveal_no_glow when charAbility is "none", otherwise reveal. A
    /// revive or shield perk overrides this: reveal_no_glow while the perk-unlocked section is
    /// active, otherwise reveal. The exit comes from WaitForAnimationToStart, not from here.
    /// </summary>
    void OnClaimClick(F_Button button)
    {
        if (this.type == CharacterData.CharacterType.ATHLETE)
        {
            CharacterLoader.RiderPerk perkType;

            string animationToPlay = riderDef.charAbility == "none" ? "reveal_no_glow" : "reveal";

            switch (riderDef.perk)
            {
                case "revive":
                    perkType = CharacterLoader.RiderPerk.REVIVE;
                    animationToPlay = perkUnlockedRoot.activeSelf ? "reveal_no_glow" : "reveal";
                    break;
                case "shield":
                    perkType = CharacterLoader.RiderPerk.SHIELD;
                    animationToPlay = perkUnlockedRoot.activeSelf ? "reveal_no_glow" : "reveal";
                    break;
                default:
                    perkType = CharacterLoader.RiderPerk.NONE;
                    break;
            }

            AnimatorStateInfo info = playerAnimator.GetCurrentAnimatorStateInfo(0);
            playerAnimator.Play(animationToPlay);
            StartCoroutine(WaitForAnimationToStart(animationToPlay));
            playerAnimator.SetBool("isRevealing", true);
            // Unhooked at once so taps during the reveal do nothing.
            claimButton.OnClick -= OnClaimClick;
            return;
        }

        claimButton.OnClick -= OnClaimClick;
        ExitPanel(new string[]{ExitButtonResult.OK.ToString()});
    }
    
    /// <summary>
    /// Revive power exactly 1 reads as level 1 and anything else as level 2. Shield compares its
    /// power to 0.3f exactly, and any other perk type clears the text.
    /// </summary>
    void UpdatePerkInfo(RiderDefinition characterDef)
    {
        CharacterPerkManager.PerkType type = CharacterPerkManager.GetTypeFromKeyID(characterDef.perk);

        switch (type)
        {
            case CharacterPerkManager.PerkType.REVIVE:
                perkDescText.Text = Localizer.GetInstance().GetLocalization(characterDef.perk_power == 1 ? "ui_revive_level_1_str" : "ui_revive_level_2_str");
                break;
            case CharacterPerkManager.PerkType.SHIELD:
                perkDescText.Text = Localizer.GetInstance().GetLocalization(characterDef.perk_power == 0.3f ? "ui_shield_level_1_str" : "ui_shield_level_2_str");
                break;
            default:
                perkDescText.Text = "";
                break;
        }
    }

	/// <summary>
	/// Waits until layer 0 is in the named state and then until that state reaches 0.98 of its
	/// normalized time, so the exit comes only after the named state has been entered.
	/// </summary>
	IEnumerator WaitForAnimationToStart(string animationToPlay)
	{
		// Wait animation to start playing
		while (!playerAnimator.GetCurrentAnimatorStateInfo(0).IsName(animationToPlay))
		{
			yield return null;
		}
		
		// Wait animation to finish
		while (playerAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.98f)
		{
			yield return null;
		}
		
        // Drops the handler again and clears isRevealing before exiting as OK.
        claimButton.OnClick -= OnClaimClick;
        playerAnimator.SetBool("isRevealing", false);
        ExitPanel(new string[]{ExitButtonResult.OK.ToString()});
	}
}
