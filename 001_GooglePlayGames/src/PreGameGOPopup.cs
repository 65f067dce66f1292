using FacebookAccess;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Derives from a yes/no popup and also implements F_EventListener for node-status and Facebook
/// reward events.
/// </summary>
public class PreGameGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
    /// <summary>
    /// Ends with a slash, so an icon name can be appended directly.
    /// </summary>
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
    /// Not serialized. It has to be obtained at runtime, for example from the rider created under
    /// playerMeshAnchor.
    /// </summary>
    private Animator playerAnimator;
    /// <summary>
    /// Buy, buy early, select, selected, locked and Facebook art are separate objects under the
    /// same button area.
    /// </summary>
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
    private bool hideMenuButtons;
    /// <summary>
    /// Arguments arrive untyped through params object[], so their count, order and types are
    /// checked only at runtime, not at compile time.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
    }

    private void SetupChallengeIcon()
    {
    }

    private void SetupChallengeRewards()
    {
    }

    private void SetupRecommended()
    {
    }

    private void OnDash(F_Button button)
    {
    }

    private void SetupCharacter(CharacterData.CharacterType type, string charId)
    {
    }

    private void OnGliderCreated(GameObject newRider)
    {
    }

    private void OnRiderCreated(GameObject newRider)
    {
    }

    protected override void ExitPanel(string[] parameters)
    {
    }

    private void OnNodeStatusChanged(EventParamsInfo epi)
    {
    }

    protected override void OnDestroy()
    {
    }

    private void OnFacebookButtonClick(F_Button button)
    {
    }

    private void OnFacebookRewardEarned(EventParamsInfo epi)
    {
    }

    private void OnSelect(F_Button button)
    {
    }

    private void OnBuy(F_Button button)
    {
    }

    private void OnBuyEarly(F_Button button)
    {
    }

    /// <summary>
    /// Takes the cost explicitly, so the same path can serve both the buy and buy-early buttons.
    /// </summary>
    private void PurchaseCostume(CharacterDefinition charDef, CharacterData.CharacterType charType, Cost cost, bool shouldGrantCostumes_B_C)
    {
    }
}
