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

        // The glider asked for (GliderSelectPopup's id, GliderSelectButton's current glider) is
        // shown first; with none, the default glider.
        purchaseButton.OnSuccess = OnPurchase;
        selectButton.OnClick += OnSelect;
        infoButton.OnClick += OnInfoClick;
        facebookLoginButton.OnClick += FacebookOnClick;
        F_EventManager.AddListener(GLIDERPURCHASED, OnGliderPurchased);
        EventManager.Instance.PostEvent(GLIDERS_SELECT_SCREEN_ACTIVATE);
        ShowcaseGlider(parameters.Length > 0 ? (string)parameters[0] : currentGliderId);
	}
	
	protected override void OnDestroy()
	{
        this.RemoveAllEventListeners();

        currentGliderId = null;
        targetGliderId = null;
        EventManager.Instance.PostEvent(CLOSED_GLIDER_POPUP);
    }

    /// <summary>
    /// If no refresh is running, the current glider is shown after a short delay; otherwise it is queued as the
    /// target.
    /// </summary>
    void OnApplicationPause()
    {
        if (!refreshingModel)
        {
            refreshDelayTimer = REFESH_DELAY_TIME;
        }
        else
        {
            targetGliderId = PlayerInfo.singleton.CurrentGliderId;
            modelRefreshQueued = true;
        }
    }
	
	/// <summary>
	/// Builds the glider's model on the display; the info follows once it is created.
	/// </summary>
	void ShowcaseGlider( string riderId )
	{
        targetGliderId = riderId;
        refreshingModel = true;
        DisplayManager.GetInstance().PushTargetToGliderDisplay(gliderRoot.transform, OnGliderCreated);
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

	/// <summary>
	/// A glider shown in a menu keeps its particles off; EnableEffects turns them back on.
	/// </summary>
	public static void RemoveEffects(GameObject gliderObj)
	{
		foreach (ParticleSystem effect in gliderObj.GetComponentsInChildren<ParticleSystem>())
		{
			effect.gameObject.SetActive(false);
		}
	}
	
	public static void EnableEffects(GameObject gliderObj)
	{
		foreach (ParticleSystem effect in gliderObj.GetComponentsInChildren<ParticleSystem>(true))
		{
			effect.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// The new model replaces the one shown, named "Glider" plus its id (Update reads the id back
	/// from the name); a glider asked for while this one was built is shown next.
	/// </summary>
	void OnGliderCreated(GameObject newGlider)
	{
		if (glider != null)
		{
			Destroy(glider);
		}
		glider = newGlider;
		glider.name = "Glider" + targetGliderId;
		RemoveEffects(glider);
		currentGliderId = targetGliderId;
		isGliderOnScreen = true;
		refreshingModel = false;
		RefreshInfo();

		if (modelRefreshQueued)
		{
			modelRefreshQueued = false;
			ShowcaseGlider(targetGliderId);
		}
	}
	
	/// <summary>
	/// An owned glider can be selected (or shows as selected); one whose parts are all found can
	/// be put together; any other is bought at its catalogue price.
	/// </summary>
	void RefreshInfo()
	{
		CharacterDefinition definition = DashApplication.gameData.Gliders[currentGliderId];
		bool owned = DashApplication.saveData.ownedCharactersArray[definition.characterId] == PersistentDataManager.TRUE;
		bool selected = owned && PlayerInfo.singleton.CurrentGliderId == currentGliderId;
		Glider parts = Glider.FindByKey(currentGliderId);
		bool partsFound = !owned && parts != null && parts.pieceIndex >= Glider.MAX_PIECE_INDEX;

		gliderName.SetTerm(definition.name);
		gliderDescription.SetTerm(definition.name + "_desc");

		selectedRoot.SetActive(selected);
		selectButtonRoot.SetActive((owned && !selected) || partsFound);
		purchaseButtonRoot.SetActive(!owned && !partsFound);
		gliderLockedRoot.SetActive(!owned);
		findPartsRoot.SetActive(!owned && parts != null);
		if (parts != null)
		{
			findPartsText.text = parts.pieceIndex + "/" + Glider.MAX_PIECE_INDEX;
		}
		if (!owned)
		{
			purchaseButton.SetCost(PriceCatalogue.GetGliderPrice(currentGliderId));
		}

		SetupGliderAttributes();
		SetupUpgradeBar();
	}

	/// <summary>
	/// Flies the glider shown from now on; a glider whose parts are all found is put together
	/// first.
	/// </summary>
    void OnSelect(F_Button button)
	{
		CharacterDefinition definition = DashApplication.gameData.Gliders[currentGliderId];
		if (DashApplication.saveData.ownedCharactersArray[definition.characterId] != PersistentDataManager.TRUE)
		{
			SpendGliderParts(currentGliderId);
		}

		PlayerInfo.singleton.Gliders.CurrentGlider = (GliderData.GliderType)Enum.Parse(typeof(GliderData.GliderType), currentGliderId);
		PersistentDataManager.Save();
		EventManager.Instance.PostEvent(GLIDERSELECTED, EventAction.FireAndForget, new EventParamsInfo(currentGliderId).Add("characterDefinition", definition));
		EventManager.Instance.PostEvent(GLIDER_CHANGED, EventAction.FireAndForget, currentGliderId);
		RefreshInfo();
	}
	
	/// <summary>
	/// The found parts go into the glider, which the player then owns.
	/// </summary>
	void SpendGliderParts( string characterId )
	{
		Glider.FindByKey(characterId).pieceIndex = 0;
		Data.AddGlider(characterId);
		PersistentDataManager.Save();
	}
	
	/// <summary>
	/// The purchase button has spent the price: the glider is granted and saved.
	/// </summary>
	void OnPurchase(PurchaseButton button)
	{
		Data.AddGlider(currentGliderId);
		PersistentDataManager.Save();
		EventManager.Instance.PostEvent(GLIDERPURCHASED, EventAction.FireAndForget, currentGliderId);
		DisplayConfirmation();
	}
	
	void DisplayConfirmation()
	{
		Utils.CreatePopUp(typeof(PopUp_SimpleOk).Name, "ui_purchase_complete");
	}
	
	void OnGliderPurchased( EventParamsInfo epi)
	{
		RefreshInfo();
	}
	
	/// <summary>
	/// The glider's effects stay off while another popup is over it.
	/// </summary>
	void PopupCountChanged( EventParamsInfo epi )
	{
		if ((int)epi.parameters[EventParamsInfo.PARAM_1] == 0)
		{
			EnableEffects(glider);
		}
		else
		{
			RemoveEffects(glider);
		}
	}
	
	void SetupGliderAttributes()
	{
		CharacterDefinition definition = DashApplication.gameData.Gliders[currentGliderId];
		foreach (CharacterAttributeBar attributeBar in gliderAttributes)
		{
			attributeBar.characterDefinition = definition;
			attributeBar.Init();
		}
	}

    void SetupUpgradeBar()
    {
        characterUpgradeBar.charType = CharacterData.CharacterType.Glider;
        characterUpgradeBar.charDef = DashApplication.gameData.Gliders[currentGliderId];
    }
	
	/// <summary>
	/// Swaps between the attributes and the glider's info.
	/// </summary>
	void OnInfoClick( F_Button button)
	{
		isShowingInfo = !isShowingInfo;
		infoContainer.DoAnimation(isShowingInfo ? "In" : "Out");
		attributesContainer.DoAnimation(isShowingInfo ? "Out" : "In");
	}

    void FacebookOnClick(F_Button button)
    {
        // Opens login for the glider parts feature.
        Session.singleton.ShowLoginDialogWithFeature(Session.Feature.GLIDERPARTS);
        return;
    }
}
