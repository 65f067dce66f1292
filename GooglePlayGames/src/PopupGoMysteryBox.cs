/*
 * A mystery-box popup. CreatePopUpWindow takes the currency and the box's item, and a click on the
 * box starts DropBoxHandler. Each Grant method starts DroppingHandler with an icon name, sets the
 * content text and credits currency or vault items. Open-all hides the other open-box buttons.
 * ExitPanel then opens the next enabled button of the same currency instead of closing, so the
 * boxes open one after another. The static isActive marks whether a box popup is up.
 */
using System.Collections.Generic;
using Zenmetor.Localization;
using UnityEngine;

public partial class PopupGoMysteryBox : PopUpGOAbstract
{
    public const string OPEN_BOX = "openBox";
	public const string DROP_BOX = "dropBox";
    public const string REWARDS_PATH = "Art/Rewards/";

    /// <summary>
    /// Rider parts and glider parts share one icon name.
    /// </summary>
    private const string ICON_RIDERPART = "icon_characterpuzzle";
    private const string ICON_GLIDERPART = "icon_characterpuzzle";
    private const string ICON_COSTUME = "icon_costume";
	private const string ICON_COIN = "icon_coin_128x128";
	private const string ICON_CRYSTAL = "icon_lifecrystal_128x128";
	private const string ICON_POWER_UP = "icon_powerups";
	
	private const string TITLE_MYSTERY = "mysterybox_title";
	private const string TITLE_SUPER_MYSTERY = "supermysterybox_title";

	private const string ICON_ENERGY = "graphic_icon_challenge_energy";

    private const float IDLE_SPIN_SPEED = 10f;
    private const float OPENED_SPIN_SPEED = 3f;

    [SerializeField]
    private GameObject openText;

    [SerializeField]
    private GameObject boxArtClosed;

    [SerializeField]
    private GameObject boxArtOpened;

    [SerializeField]
    private GameObject boxContents;

    [SerializeField]
    private F_Button openButton;

    [SerializeField]
    private Transform riderMeshAnchor;

    private GameObject riderRoot;
    private Animator riderAnimator;

    [SerializeField]
    private tk2dSpriteFromTexture contentIcon;

    [SerializeField]
    private LocalizableTextMeshPlus contentText;

    [SerializeField]
    private List<F_Animator> animators;

    [SerializeField]
    private float boxDisplayTime;

    /// <summary>
    /// Static, so it is shared by every instance. CreatePopUpWindow sets it; OnDestroy, or an
    /// ExitPanel that really closes, clears it.
    /// </summary>
    private static bool isActive = false;

    [SerializeField]
    private GameObject normalBoxRoot;

    [SerializeField]
    private GameObject superBoxRoot;

    [SerializeField]
    private GameObject starBurst;

    [SerializeField]
    private GameObject starLoop;

	[SerializeField]
	private GameObject descBackground;

    [SerializeField]
    private TextMeshPlus count;

    [SerializeField]
    private GameObject openAllContainer;

    /// <summary>
    /// OnBoxOpened lowers it by one per box. UpdateCount shows the open-all button while it is
    /// above 1; a value of 3 shows "X3".
    /// </summary>
    private int countToShowOpenAll;

    [SerializeField]
    private F_Button openAllButton;

    /// <summary>
    /// Blocks a second open from a repeated click on this popup.
    /// </summary>
    private bool opening;
    private bool openingAll;

    [SerializeField]
    private LocalizableTextMeshPlus title;

    [SerializeField]
    private LocalizableTextMeshPlus titleShadow;

    [SerializeField]
    private F_Animator starburstAnim;

    /// <summary>
    /// The currency picks the box art: GEMS shows the normal box, CASH the super box, and any other
    /// currency shows neither. parameters[1] is the item the box holds.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        isActive = true;
        // parameters[0] must be a Currency and parameters[1] a MysteryBoxItem; a wrong type throws
        // InvalidCastException, and fewer than two throws IndexOutOfRangeException.
        currency = (StoreConstants.Currency)parameters[0];
        item = (MysteryBoxManager.MysteryBoxItem)parameters[1];
        openButton.OnClick = OnBoxOpened;
        normalBoxRoot.SetActive(currency==StoreConstants.Currency.GEMS);
        superBoxRoot.SetActive(currency==StoreConstants.Currency.CASH);
    }

    protected override void OnDestroy()
    {
        isActive = false;
    }

    private void GrantCoins(int amount)
    {
        StartCoroutine(DroppingHandler(ICON_COIN));
        // Adding string.Empty turns the amount into text.
        contentText.Text = amount + string.Empty;
        // Coins are credited as CASH and crystals as GEMS, both with the CHEST source.
        Data.ChangeCurrency(StoreConstants.Currency.CASH, amount,  StoreConstants.SinkSource.CHEST);
    }

    private void GrantLifeCrystals(int amount)
    {
        StartCoroutine(DroppingHandler(ICON_CRYSTAL));
        contentText.Text = amount + string.Empty;
        Data.ChangeCurrency(StoreConstants.Currency.GEMS, amount, StoreConstants.SinkSource.CHEST);
    }

    private void GrantRiderParts(int amount)
    {
        StartCoroutine(DroppingHandler(ICON_RIDERPART));
        contentText.Text = amount + " " + Localizer.Localize("Rider Parts");
        // The vault is saved right after adding the parts, so they persist.
        Data.RetrieveVault().AddRiderPart(amount);
        Data.SaveVault();
    }

    private void GrantCostume(string riderId, string costumeId)
    {
        StartCoroutine(DroppingHandler(ICON_COSTUME));

        // The content text is left as it was for costumes.
        Data.RetrieveVault().UnlockCostume(riderId, costumeId);
        Data.SaveVault();
    }

    private void OnRiderCreated(GameObject newRider)
    {
        Fathom.FathomAnalytics.FunnelComplete(Fathom.FunnelEventName.Sink_feature_homebaseextraction, "Character");
    }

    private void GrantRider(string riderId)
    {
        StartCoroutine(DroppingHandler(ICON_RIDERPART));
        contentText.Text = Localizer.Localize(RiderASMMain.mRiderNameMap[riderId]) +
            " " + Localizer.Localize("Unlocked");

        // The icon is hidden because the rider model is shown in its place.
        contentIcon.gameObject.SetActive(false);

        //only create the asset, no need to instantiate - the preview node handler will do that when needed
        CreateCube.Instance.ClearPrevious();
        // The cube is built at the anchor's position and rotation. OnRiderCreated only records an
        // analytics funnel step.
        CreateCube.Instance.Create(riderId, Data.RetrieveVault().GetEquippedCosmicuniqueById(riderId),
                            CreateCube.BodyTypes.racer, riderMeshAnchor.transform.position, riderMeshAnchor.transform.rotation, OnRiderCreated);

        Data.RetrieveVault().UnlockRider(riderId);
        Data.SaveVault();
    }

    private void GrantGlider(string gliderId)
    {
        contentIcon.gameObject.SetActive(true);
        contentText.text = Localizer.Localize("Character Puzzle");

        // Besides the glider, one rider part is added.
        Data.RetrieveVault().AddRiderPart(1);

        string partId = Data.GetGliderPartForGlider(gliderId);
        // The two fallbacks apply only when the lookup returned null for those two gliders.
        if(partId == null && gliderId == GliderPartConstants.BUDDYGLIDER)
        {
            partId = GliderPartConstants.BOX_ID;
        }
        else if(partId == null && gliderId == GliderPartConstants.PUPPYGLIDER)
        {
            partId = GliderPartConstants.BALL_ID;
        }

        tk2dBaseSprite icon1 = SingletonManager<GliderPartsManager>.instance.GetGliderIcon(partId);

        // The part icon is copied as a texture when contentIcon has a tk2dSpriteFromTexture;
        // otherwise its spriteId goes onto a tk2dSprite on the object or a child.
        if(icon1 != null)
        {
            tk2dSpriteFromTexture icon2 = contentIcon.GetComponent<tk2dSpriteFromTexture>();

            if(icon2 == null)
            {
                // this might happen if we load an atlas and have to swap in the sprite extraData to get non-blurry sprites
                tk2dSprite icon3 = contentIcon.GetComponent<tk2dSprite>() ?? contentIcon.GetComponentInChildren<tk2dSprite>();
                icon3.spriteId = icon1.spriteId;
            }
            else
            {
                icon2.texture = icon1.texture;
            }
        }

        Data.AddGlider(gliderId);
        Data.SaveVault();

        AssetLoader.SetAssetReferences(new object[]{contentIcon, "texture", gliderId});
		// A CASH box sends SuperMysteryBoxComplete with the glider id; any other currency sends
		// MysteryBoxComplete and records the gem-box funnel step.
		if(currency==StoreConstants.Currency.CASH)
		{
			EventManager.Send(EventId.SuperMysteryBoxComplete, new EventParamsInfo(gliderId));
		}
		else
		{
			EventManager.Send(EventId.MysteryBoxComplete);
            Fathom.FathomAnalytics.FunnelComplete(Fathom.FunnelEventName.Sink_feature_mysterybox, "GemBox");
		}
    }

	private void GrantEnergy(int amount)
	{
		StartCoroutine(DroppingHandler(ICON_ENERGY));
		contentText.Text = amount + string.Empty;
		// Energy goes to IMPULSE with the MYSTERY_BOX source, unlike coins and crystals, which use
		// CHEST.
		Data.ChangeCurrency(StoreConstants.Currency.IMPULSE, amount, StoreConstants.SinkSource.MYSTERY_BOX);
	}

    private void GrantAbility(string abilityId, int amount)
    {
        StartCoroutine(DroppingHandler(ICON_POWER_UP));
        contentText.Text = amount + string.Empty;

        // Only the analytics call runs here; this method changes no inventory itself.
        FathomClientWrapper.inventorySourced(amount, abilityId, FathomConstants.GameStates.HomeLounge,
                                             FathomConstants.InventorySource.MysteryBox);
    }

    private void HandleOpenAll(F_Button button)
    {
        openingAll = true;
        title.Text = TextConstants.Empty;
        titleShadow.Text = TextConstants.Empty;

        // Hides every open-box button that is not a direct child of normalBoxRoot.
        foreach(F_Button b in OpenBoxButton.Buttons)
        {
            if(b.transform.parent != normalBoxRoot.transform)
            {
                b.gameObject.SetActive(false);
            }
        }
        
        openAllContainer.SetActive(false);

        SetStarbustSpin();
    }

    private void SetStarbustSpin()
    {
        starBurst.SetActive(false);
        starLoop.SetActive(false);
        Vector3 rot = starLoop.transform.parent.localEulerAngles;
        // Each call with more than one box left turns starLoop's parent a further 20 degrees about
        // z, so the turns add up.
        rot.z += countToShowOpenAll > 1 ? 20: 0;
        starLoop.transform.parent.localEulerAngles = rot;
    }

    private void OnBoxOpened(F_Button button)
    {
        if(opening)
        {
            return;
        }

        countToShowOpenAll -= 1;
        opening = true;

        descBackground.SetActive(true);
		DestroyStuff (riderRoot);

        boxContents.SetActive(false);
        boxArtClosed.SetActive(false);
        boxArtOpened.SetActive(true);

        // Disabling the clicked button takes it out of ExitPanel's search for enabled buttons,
        // which is what ends the open-all chain.
        button.enabled = false;

        StartCoroutine(DropBoxHandler());
    }

    private void UpdateCount()
    {
        if(openingAll)
        {
            openAllContainer.SetActive(false);
            return;
        }

        if(countToShowOpenAll > 1)
        {
            openAllContainer.SetActive(true);
            count.text = "X" + countToShowOpenAll;
        }
        else
        {
            openAllContainer.SetActive(false);
        }
    }
    
    protected override void ExitPanel(string[] parameters)
    {
        bool keepGoing = false;

        // keepGoing is true when any enabled open-box button has this popup's currency.
        foreach(F_Button button in OpenBoxButton.Buttons)
        {
            if(button.enabled && currency ==  button.GetComponent<OpenBoxButton>().Currency)
            {
                keepGoing = true;
            }
        }

        // In open-all mode this opens the first such button and returns without closing or sending
        // PopupClosed.
        if(openingAll && keepGoing)
        {
            foreach(F_Button button in OpenBoxButton.Buttons)
            {
                if(button.enabled && currency == button.GetComponent<OpenBoxButton>().Currency)
                {
                    button.GetComponent<OpenBoxButton>().Open();
                    return;
                }
            }
        }

        isActive = false;

        EventManager em = EventManager.instance;
        
        // An OPEN_BOX exit closes at once unless the popup is still popping up; every other exit
        // waits a frame before closing.
        if(parameters != null && parameters.Length > 0 && parameters[0] == OPEN_BOX && !isPoppingUp)
        {
            GuiManager.ClosePopUp(closePopupParms, false);
        }
        else
        {
            StartCoroutine(WaitAFrameThenClose(isPoppingUp));
        }

        // Sent on both closing paths, but not when the chain moves on to the next box.
        EventManager.Send(EventId.PopupClosed, new EventParamsInfo(TypePopup.MysteryBox));
    }
}
