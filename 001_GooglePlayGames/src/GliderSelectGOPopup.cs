using App42.ServiceApi.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GliderSelectGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
    public const string GLIDERSELECTED 		= "GliderSelected";
    public const string GLIDERPURCHASED 	= "GliderPurchased";
    public const string CLOSED_GLIDER_POPUP = "ClosedGliderPopup";
	public const string GLIDER_CHANGED = "GliderChanged";
	public const string GLIDERS_SELECT_SCREEN_ACTIVATE = "GLIDERS_SELECT_SCREEN_ACTIVATE";

    private const float REFESH_DELAY_TIME = .25f;

    [SerializeField] private DragToRotatePanel dragPanel;
    [SerializeField] private GameObject gliderRoot;
    [SerializeField] private F_Animator gliderSwapAnimator;
    [SerializeField] private F_Carousel gliderCarousel;
	[SerializeField] private GliderCarouselCreator gliderCarouselCreator;
	[SerializeField] private LocalizableTextMeshPlus gliderName;
	[SerializeField] private LocalizableTextMeshPlus gliderDescription;
	
	[SerializeField] private GameObject purchaseButtonRoot;
    [SerializeField] private PurchaseButton purchaseButton;
    [SerializeField] private F_Button facebookLoginButton;
	
	[SerializeField] private GameObject selectedRoot;
    [SerializeField] private GameObject selectButtonRoot;
    [SerializeField] private F_Button selectButton;
    [SerializeField] private GameObject findPartsRoot;
    [SerializeField] private TextMeshPlus findPartsText;
	
	[SerializeField] private List<CharacterAttributeBar> gliderAttributes;
	[SerializeField] private CharacterUpgradeBar characterUpgradeBar;
	[SerializeField] private F_Button infoButton;

    [SerializeField] private F_Animator attributesContainer;
    [SerializeField] private F_Animator infoContainer;
    [SerializeField] private GameObject gliderLockedRoot;
    [SerializeField] private TextMeshPlus gliderLockedTextMesh;
	
	private bool isShowingInfo = false;
	private bool isGliderOnScreen;
    private GameObject glider;
    /// <summary>
    /// Static, so shared by all instances. Reset to the default glider on create and to null on
    /// destroy.
    /// </summary>
    private static string currentGliderId;
    private static string targetGliderId;

    #region Serializable classes
	[Serializable]
	public class GliderUpgradeSlotInfo
	{
		public GameObject slotRoot;
		public GameObject buyRoot;
		public PurchaseButton buyButton;
		public tk2dSpriteAnimator buyButtonAnim;
		public List<GameObject> upgradePipsOn;
		public List<GameObject> upgradePipsOff;
	}
    #endregion

    /// <summary>
    /// Counts down in Update; the glider model is rebuilt when it crosses zero.
    /// </summary>
    private float refreshDelayTimer;
    private bool gliderCarouselWasMoving = false;
    private bool modelRefreshQueued;
    private bool refreshingModel;

    public override void CreatePopUpWindow(params object[] parameters)
    {
        currentGliderId = TorroRaConstants.DEFAULT_GLIDER_CHARACTER;
        targetGliderId = TorroRaConstants.DEFAULT_GLIDER_CHARACTER;

        modelRefreshQueued = false;
	}
	
	protected override void OnDestroy()
	{
        this.RemoveAllEventListeners();

        currentGliderId = null;
        targetGliderId = null;
    }

    /// <summary>
    /// If no refresh is running, the current glider is shown at once; otherwise it is queued as the
    /// target.
    /// </summary>
    void OnApplicationPause()
    {
        if (!refreshingModel)
        {
            ShowcaseGlider(PlayerInfo.singleton.CurrentGliderId);
        }
        else
        {
            targetGliderId = PlayerInfo.singleton.CurrentGliderId;
            modelRefreshQueued = true;
        }
    }
	
	void ShowcaseGlider( string riderId )
	{
	}
	
	void Update () 
    {
        // The delay is done to prevent a non-network related issue where the popup will fail to create thte proper gliders model (likely in ShowcaseGlider) when app is loaded from background
        if (refreshDelayTimer > 0)
        {
            refreshDelayTimer -= Time.deltaTime;

            if (refreshDelayTimer <= 0)
            {
                // Drops the first six characters of the model's name to get the ID. glider must
                // exist and its name be at least six characters, or this throws.
                ShowcaseGlider(glider.name.Substring(6));
            }
        }

        this.gliderCarouselWasMoving = this.gliderCarouselCreator.isMoving;

        // While the carousel moves, pending rebuilds are cancelled, so only a resting carousel
        // triggers one.
        if (this.gliderCarouselWasMoving)
        {
            this.refreshDelayTimer = 0;
            this.modelRefreshQueued = false;
        }
	}

	public static void RemoveEffects(GameObject gliderObj)
	{
	}
	
	public static void EnableEffects(GameObject gliderObj)
	{
	}
	
	void OnGliderCreated(GameObject newGlider)
	{
	}
	
	void RefreshInfo()
	{
	}

    void OnSelect(F_Button button)
	{
	}
	
	void SpendGliderParts( string characterId )
	{
	}
	
	void OnPurchase(PurchaseButton button)
	{
	}
	
	void DisplayConfirmation()
	{
	}
	
	void OnGliderPurchased( EventParamsInfo epi)
	{
	}
	
	void PopupCountChanged( EventParamsInfo epi )
	{
	}
	
	void SetupGliderAttributes()
	{
	}

    void SetupUpgradeBar()
    {
    }
	
	void OnInfoClick( F_Button button)
	{
	}

    void FacebookOnClick(F_Button button)
    {
        // Opens login for the glider parts feature.
        Session.singleton.ShowLoginDialogWithFeature(Session.Feature.GLIDERPARTS);
        return;
    }
}
