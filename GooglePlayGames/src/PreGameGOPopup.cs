/*
 * Shows the popup before a map node's race. CreatePopUpWindow reads the node, then fills in its
 * name, challenge icon and reward slots, plus a recommended rider: the first rider of the node's
 * route team, shown with a select, buy or early-buy state and a model loaded through
 * DisplayManager. Dash stores the node as last played so MapNodeGraph can credit its completion,
 * starts the race and closes. Buying spends wallet currencies or opens the shop, then unlocks the
 * rider, saves and redraws. Node status and Facebook reward events redraw or close the popup until
 * ExitPanel or OnDestroy removes the handlers.
 */
using FacebookAccess;
using System.Collections.Generic;
using UnityEngine;
public class PreGameGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
    private const string CHALLENGE_ICON_PATH = "Art/ChallengeIcons/";
    private bool relayRotation;
    [SerializeField]
    private F_Button playButton;
    private MapNodeDefinition nodeDefinition;
    [SerializeField]
    private LocalizableTextMeshPlus levelName;
    [SerializeField]
    private LocalizableTextMeshPlus levelNameShadow;
    [SerializeField]
    private List<ChallengeRewardDisplayItem> challengeRewards;
    [SerializeField]
    private GameObject recommendedContainer;
    [SerializeField]
    private GameObject tipContainer;
    [SerializeField]
    private LocalizableTextMeshPlus tipDesc;
    [SerializeField]
    private LocalizableTextMeshPlus recommendedName;
    [SerializeField]
    private LocalizableTextMeshPlus recommendedDesc;
    [SerializeField]
    private tk2dSpriteFromTexture recommendedSprite;
    [SerializeField]
    private tk2dSpriteFromTexture challengeIcon;
    [SerializeField]
    private GameObject riderRoot;
    [SerializeField]
    private Transform playerMeshAnchor;
    /// <summary>
    /// Taken from the loaded model and handed to its PlayerAnimator.
    /// </summary>
    private Animator playerAnimator;
    [SerializeField]
    private GameObject buyButtonArt;
    [SerializeField]
    private GameObject buyEarlyButtonArt;
    [SerializeField]
    private GameObject selectButtonArt;
    [SerializeField]
    private GameObject selectedButtonArt;
    [SerializeField]
    private GameObject lockedButtonArt;
    [SerializeField]
    private GameObject facebookButtonArt;
    [SerializeField]
    private F_Button shopButton;
    [SerializeField]
    private GameObject loadingCharSprite;
    /// <summary>
    /// Read from the optional second parameter; it hides the shop and Facebook buttons.
    /// </summary>
    private bool hideMenuButtons;
    public override void CreatePopUpWindow(params object[] parameters)
    {
        // parameters[0] is the MapNodeDefinition played; parameters[1], when given, hides the
        // menu buttons.
        base.CreatePopUpWindow(parameters);
        nodeDefinition = (MapNodeDefinition)parameters[0];
        // Without a second parameter, the menu buttons stay shown.
        hideMenuButtons = parameters.Length > 1 && (bool)parameters[1];

        levelName.SetTerm(nodeDefinition.Name);
        levelNameShadow.SetTerm(nodeDefinition.Name);
        playButton.OnClick = OnDash;
        shopButton.gameObject.SetActive(!hideMenuButtons);
        // The shop opens over this popup.
        shopButton.OnClick = delegate(F_Button button) { GuiManager.OpenPopUp(typeof(ShopMenuScreen), false); };
        buyButtonArt.GetComponent<F_Button>().OnClick = OnBuy;
        buyEarlyButtonArt.GetComponent<F_Button>().OnClick = OnBuyEarly;
        selectButtonArt.GetComponent<F_Button>().OnClick = OnSelect;
        facebookButtonArt.GetComponent<F_Button>().OnClick = OnFacebookButtonClick;

        SetupChallengeIcon();
        SetupChallengeRewards();
        SetupRecommended();

        // ExitPanel and OnDestroy both remove these through RemoveHandler.
        EventManager.Instance.AddListener(EventDispatcher.NODE_STATUS_CHANGED, OnNodeStatusChanged);
        EventManager.Instance.AddListener(RewardManager.FACEBOOK_REWARD_EARNED, OnFacebookRewardEarned);
    }

    private void SetupChallengeIcon()
    {
        // For example, a challenge set id of set7 loads Art/ChallengeIcons/set7.
        challengeIcon.Load(CHALLENGE_ICON_PATH + nodeDefinition.ChallengeSet.Id);
    }

    private void SetupChallengeRewards()
    {
        // A reward display a mission of the node's challenge set; displays left over are hidden.
        List<Mission> missions = nodeDefinition.ChallengeSet.Missions;
        // For example, 4 displays and 2 missions show the first two displays; missions beyond the
        // display count get none.
        for (int i = 0; i < challengeRewards.Count; i++)
        {
            challengeRewards[i].gameObject.SetActive(i < missions.Count);
        }
    }

    private void SetupRecommended()
    {
        // The node's team recommends its first rider; a node without a team shows a tip instead.
        RiderDefinition rider = RecommendedRider();
        recommendedContainer.SetActive(rider != null);
        tipContainer.SetActive(rider == null);
        // Every button state is hidden first, because this runs again after a purchase or a
        // Facebook reward and the old state must not stay.
        buyButtonArt.SetActive(false);
        buyEarlyButtonArt.SetActive(false);
        selectButtonArt.SetActive(false);
        selectedButtonArt.SetActive(false);
        lockedButtonArt.SetActive(false);
        facebookButtonArt.SetActive(false);
        if (rider == null)
        {
            tipDesc.SetTerm(nodeDefinition.ChallengeSet.Id);
            return;
        }

        recommendedName.SetTerm(rider.Name);
        recommendedDesc.SetTerm(rider.PerkDescription);
        recommendedSprite.Load(CharacterLoader.GetCharPath(rider, CharacterLoader.Direction.Down));
        // There are three cases. An owned rider shows select, or selected if it is the current
        // rider. A rider not owned shows buy once the player's level reaches the rider's level.
        // Below that level it shows buy early and locked. With a rider at level 10, a player at
        // level 12 sees buy and a player at level 5 sees buy early.
        if (PlayerInfo.Instance.HasRider(rider.characterId.ToString()))
        {
            bool selected = PlayerInfo.Instance.CurrentRiderId == rider.ID;
            selectButtonArt.SetActive(!selected);
            selectedButtonArt.SetActive(selected);
        }
        else if (PlayerInfo.Instance.playerLevel >= rider.level)
        {
            buyButtonArt.SetActive(true);
        }
        else
        {
            // Before its level the rider can be bought early, or won by logging in to Facebook.
            buyEarlyButtonArt.SetActive(true);
            lockedButtonArt.SetActive(true);
            // Shown only while no Facebook user is logged in and the menu buttons are not hidden.
            facebookButtonArt.SetActive(FacebookManager.Instance.User == null && !hideMenuButtons);
        }
        // The model loads again on every redraw.
        SetupCharacter(CharacterData.CharacterType.Rider, rider.ID);
    }

    private void OnDash(F_Button button)
    {
        // The node becomes the one last played, so its completion is credited, and the race
        // starts.
        Settings settings = PersistentDataManager.settings;
        // Counts attempts the same way as MapNodeTemplate.StartGame: repeating the node adds one,
        // and another node resets the count to 1.
        settings.lastPlayedAttemptCount = settings.lastPlayedNode == nodeDefinition.name ? settings.lastPlayedAttemptCount + 1 : 1;
        settings.lastPlayedNode = nodeDefinition.name;
        PersistentDataManager.SaveSettings();
        GameManager.Instance.StartRace();
        DestroyPopWindow(true);
    }

    private void SetupCharacter(CharacterData.CharacterType type, string charId)
    {
        // The model loads onto the rider root; the loading sprite shows until it is there.
        loadingCharSprite.SetActive(true);
        riderRoot.SetActive(true);
        if (type == CharacterData.CharacterType.Rider)
        {
            DisplayManager.GetInstance().PushTargetToRiderDisplay(riderRoot.transform, OnRiderCreated);
        }
        else
        {
            DisplayManager.GetInstance().PushTargetToGliderDisplay(riderRoot.transform, OnGliderCreated);
        }
    }

    private void OnGliderCreated(GameObject newRider)
    {
        // Finds the model by tag across the whole scene, not just under riderRoot, and moves it
        // under playerMeshAnchor with a zeroed local pose; newRider is destroyed once the mesh has
        // been moved.
        GameObject gliderMesh = GameObject.FindGameObjectWithTag("Glider");
        gliderMesh.transform.parent = playerMeshAnchor;
        gliderMesh.transform.localPosition = Vector3.zero;
        gliderMesh.transform.localRotation = Quaternion.identity;

        playerAnimator = gliderMesh.GetComponentInChildren<Animator>();
        PlayerAnimator player = gliderMesh.GetComponentInChildren<PlayerAnimator>();
        player.SetAnimator(playerAnimator);
        player.ForceCharacterGlideAnimation();

        loadingCharSprite.SetActive(false);
        Destroy(newRider);
    }

    private void OnRiderCreated(GameObject newRider)
    {
        // Works as OnGliderCreated does, with the Rider tag and a looping run animation.
        GameObject riderMesh = GameObject.FindGameObjectWithTag("Rider");
        riderMesh.transform.parent = playerMeshAnchor;
        riderMesh.transform.localPosition = Vector3.zero;
        riderMesh.transform.localRotation = Quaternion.identity;

        playerAnimator = riderMesh.GetComponentInChildren<Animator>();
        PlayerAnimator player = riderMesh.GetComponentInChildren<PlayerAnimator>();
        player.SetAnimator(playerAnimator);
        player.ForceLoopingRunAnimation(true);

        loadingCharSprite.SetActive(false);
        Destroy(newRider);
    }

    protected override void ExitPanel(string[] parameters)
    {
        // Removes the handlers added in CreatePopUpWindow; OnDestroy does the same.
        EventManager.Instance.RemoveHandler(this);
        base.ExitPanel(parameters);
    }

    private void OnNodeStatusChanged(EventParamsInfo epi)
    {
        // The popup leaves if its node can no longer be played.
        MapNodeDefinition changed = (MapNodeDefinition)epi.GetParam("nodeDefinition", typeof(MapNodeDefinition));
        // Compared by reference; the popup stays while its node remains open.
        if (changed == nodeDefinition && !MapNodeGraph.IsNodeOpen(nodeDefinition))
        {
            Exit();
        }
    }

    protected override void OnDestroy()
    {
        EventManager.Instance.RemoveHandler(this);
        base.OnDestroy();
    }

    private void OnFacebookButtonClick(F_Button button)
    {
        // Logging in earns the reward that unlocks the rider early.
        FacebookManager.Instance.Login();
    }

    private void OnFacebookRewardEarned(EventParamsInfo epi)
    {
        SetupRecommended();
    }

    private void OnSelect(F_Button button)
    {
        RiderDefinition rider = RecommendedRider();
        PlayerInfo.Instance.ChangeRider(rider.ID, true);
        selectButtonArt.SetActive(false);
        selectedButtonArt.SetActive(true);
    }

    private void OnBuy(F_Button button)
    {
        // A rider is sold at the catalogue's price for it.
        RiderDefinition rider = RecommendedRider();
        // Owned riders never reach this, since the buy button shows only for a rider not owned.
        PurchaseCostume(rider, CharacterData.CharacterType.Rider, PriceCatalogue.GetRiderPrice(rider.ID), false);
    }

    private void OnBuyEarly(F_Button button)
    {
        // Bought before its level, the rider comes with its other costumes.
        RiderDefinition rider = RecommendedRider();
        PurchaseCostume(rider, CharacterData.CharacterType.Rider, PriceCatalogue.GetRiderPrice(rider.ID), true);
    }

    /// <summary>
    /// The first rider of the node's team, or null for a node without a team.
    /// </summary>
    private RiderDefinition RecommendedRider()
    {
        TeamRouteDefinition route = nodeDefinition.GetRoute();
        if (!route.HasTeams() || route.Team.riders == null || route.Team.riders.Count == 0)
        {
            return null;
        }
        return CharacterDataManager.GetInstance().GetRider(route.Team.riders[0]);
    }

    private void PurchaseCostume(CharacterDefinition charDef, CharacterData.CharacterType charType, Cost cost, bool shouldGrantCostumes_B_C)
    {
        // A store price is paid in the shop, not from the wallet. Each currency of a wallet price
        // is spent in turn; a balance too low sends the player to the shop too.
        if (!string.IsNullOrEmpty(cost.iapId))
        {
            GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
            return;
        }
        foreach (Cost item in cost.ConverToTransactionItems())
        {
            if (!WalletManager.Instance.PurchaseItem(item))
            {
                GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
                return;
            }
        }
        if (charType == CharacterData.CharacterType.Rider)
        {
            PlayerInfo.Instance.UnlockRider(charDef.ID);
        }
        else
        {
            PlayerInfo.Instance.AddGlider(charDef.characterId);
        }
        if (shouldGrantCostumes_B_C)
        {
            // Early buys also unlock costumes B and C for the rider.
            PlayerInfo.Instance.UnlockCostume(charDef.ID, "B");
            PlayerInfo.Instance.UnlockCostume(charDef.ID, "C");
        }
        DashApplication.SaveData();
        // The redraw now finds the rider owned and shows the select button.
        SetupRecommended();
    }
}
