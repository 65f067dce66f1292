/*
 * Runs a yes/no upsell built on PopUpGO_SimpleYesNo. parameters[0] picks the UpsellType,
 * parameters[1] names a rider or glider, and an optional bool in parameters[2] turns the offer
 * into an upgrade. Rider and glider upsells show the character, wire the no button and send yes to
 * the rider or glider selection window. A free revive hides the no button and sends yes to the
 * shop, and other types use the base setup.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopUpGO_Upsell : PopUpGO_SimpleYesNo
{
	/// <summary>
	/// RiderUpgrade and GliderUpgrade have no case of their own in CreatePopUpWindow and take the
	/// base yes/no setup.
	/// </summary>
	public enum UpsellType { RiderUpsell, RiderUpgrade, GliderUpsell, GliderUpgrade, FreeRevive }

    private const string RIDER_UPSELL_LOC           = "ui_recommend_rider";
    private const string RIDER_UPGRADE_LOC          = "ui_recommend_rider_upgrade";
    private const string GLIDER_UPSELL_LOC          = "ui_recommend_glider";
    private const string GLIDER_UPGRADE_LOC         = "ui_recommend_glider_upgrade";
    private const string FREEREVIVE_UPSELL_LOC      = "ui_recommend_revive";

    // The windows the upsell opens, by class name.
    private const string POPUP_SWITCH_RIDER         = "PopUpGO_SelectRider";
    private const string POPUP_SWITCH_GLIDER        = "GliderSelectGOPopup";
    private const string POPUP_STORE                = "ShopMenuScreen";

    [SerializeField] private LocalizableTextMeshPlus     upsellItemName = null;
    [SerializeField] private LocalizableTextMeshPlus     upsellDesc     = null;
    [SerializeField] private tk2dSpriteFromTexture  upsellSprite   = null;
    [SerializeField] private GameObject             titleBanner    = null;
    [SerializeField] private GameObject             upgradeContainer = null;
    [SerializeField] private F_Button               riderButton    = null;
    [SerializeField] private F_Button               gliderButton   = null;
    [SerializeField] private F_Button               storeButton    = null;
    
    private UpsellType upsellType;
    private CharacterDefinition charDef;
    private bool isUpgrade;

	public override void CreatePopUpWindow (params object[] parameters)
	{
        // Reset on every call, so a call without parameters[2] is not an upgrade.
        isUpgrade = false;
        upsellType = (UpsellType) parameters[0];
        if (parameters.Length > 2)
        {
            isUpgrade = (bool) parameters[2];
        }
        switch (upsellType)
        {
            case UpsellType.RiderUpsell:
                InitAsRider();
                break;
            case UpsellType.GliderUpsell:
                InitAsGlider();
                break;
            case UpsellType.FreeRevive:
                InitAsFreeRevive();
                break;
            // base.CreatePopUpWindow wires both buttons and looks for a YesNoPopupVO in
            // parameters[0]. Here that slot holds the UpsellType, so the header and body texts are
            // left as they are.
            default:
			    base.CreatePopUpWindow(parameters);
                break;
        }
	}

    private void InitAsRider()
    {
        // Without a character id nothing is shown or wired, and the yes and no buttons get no
        // handlers.
        if (parameters.Length > 1)
        {
            upsellSprite.gameObject.SetActive(true);
            charDef = CharacterDataManager.GetInstance().GetRider((string)parameters[1]);

            upsellSprite.Load(CharacterLoader.GetCharPath(charDef, CharacterLoader.Direction.Down));
            upsellItemName.constructor = new List<LocalizableObject.ConstructorField>(){ new LocalizableObject.ConstructorField(charDef.name, LocalizableObject.LocalizedObject.LEADERBOARD)};

            // SetupCall(true) shows and wires only the no button; yes is wired to OnRiders below
            // and reaches OnYesButton later through a timer.
            SetupCall(true);
            // Example: with isUpgrade true, ui_recommend_rider_upgrade is shown, the upgrade
            // container appears and the title banner is hidden.
            string upsellDescription = isUpgrade ? RIDER_UPGRADE_LOC : RIDER_UPSELL_LOC;
			titleBanner.SetActive(!isUpgrade);
			upgradeContainer.SetActive(isUpgrade);
            upsellDesc.SetText(upsellDescription);

            yesButton.OnClick += OnRiders;
        }
    }
    
    private void InitAsGlider()
    {
        if (parameters.Length > 1)
        {
            upsellSprite.gameObject.SetActive(true);
            charDef = CharacterDataManager.GetInstance().GetGlider((string)parameters[1]);

            upsellSprite.Load(CharacterLoader.GetCharPath(charDef, CharacterLoader.Direction.Down));
            upsellItemName.constructor = new List<LocalizableObject.ConstructorField>(){ new LocalizableObject.ConstructorField(charDef.name, LocalizableObject.LocalizedObject.LEADERBOARD)};

            SetupCall(true);
            string upsellDescription = isUpgrade ? GLIDER_UPGRADE_LOC : GLIDER_UPSELL_LOC;
			titleBanner.SetActive(!isUpgrade);
			upgradeContainer.SetActive(isUpgrade);
            upsellDesc.SetText(upsellDescription);

            yesButton.OnClick += OnGliders;
        }
    }

    /// <summary>
    /// Needs no character: the no button is hidden and yes opens the shop.
    /// </summary>
    private void InitAsFreeRevive()
    {
		upsellSprite.gameObject.SetActive(true);
		upsellSprite.Load(CharacterLoader.GetFreeRevivePath(CharacterLoader.Direction.FreeRevive));
		
        SetupCall(false);
        string upsellDescription = FREEREVIVE_UPSELL_LOC;

		yesButton.GetComponent<F_Button>().OnClick += OnStore;
        upsellDesc.SetText(upsellDescription);
    }
	
    /// <summary>
    /// Unhooks itself so a second tap does nothing and opens the rider selection window. After 0.01
    /// seconds it runs the base yes path, which tells the OnYes handlers and then calls
    /// YesButtonCallback.
    /// </summary>
    private void OnRiders(F_Button button)
    {
        yesButton.OnClick -= OnRiders;
        PopUpAbstract switchCharacterPop = Utils.CreatePopUp(POPUP_SWITCH_RIDER, POPUP_SWITCH_RIDER, null);
        TimedMonoCallback.SetupCallback(MonoUtils.Instance, () => { OnYesButton(null); }, 0.01f);
    }

    private void OnGliders(F_Button button)
    {
        yesButton.OnClick -= OnGliders;
        PopUpAbstract switchCharacterPop = Utils.CreatePopUp(POPUP_SWITCH_GLIDER, POPUP_SWITCH_GLIDER, null);
        TimedMonoCallback.SetupCallback(MonoUtils.Instance, () => { OnYesButton(null); }, 0.01f);
    }

    /// <summary>
    /// Opens the shop and closes through the no path at once, without the timer used for riders and
    /// gliders.
    /// </summary>
    private void OnStore(F_Button button)
    {
        yesButton.GetComponent<F_Button>().OnClick -= OnStore;
        PopUpAbstract storePopUp = Utils.CreatePopUp(POPUP_STORE, POPUP_STORE, null);
        OnNoButton(null);
    }

    protected override void ExitPanel(string[] parameters)
    {
        if (_exitCallback != null)
        {
            _exitCallback(parameters);
        }
    }
}
