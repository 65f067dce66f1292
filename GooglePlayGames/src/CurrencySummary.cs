/*
 * Drives the wallet bar: coin and life-crystal counts, the star count, the achievements button
 * with its pending badge, the energy count and timer, and the shop buttons. Init chooses which
 * sections show and wires the buttons, AddListeners subscribes to events from DataManager,
 * StarManager, DataLibrary and the wallet, and OnDestroy removes the same subscriptions. Currency
 * counts either jump straight to the WalletManager balance or count towards it through AnimateText
 * coroutines. An energy loss is counted down while animatingEnergyChange keeps ENERGY_CHANGED from
 * overwriting the number, and Update resizes the background every frame from the digits in the
 * saved coin count.
 */
using UnityEngine;
using System.Collections;
using M8;
using Assets.Scripts.Content;
using Assets.Scripts.UI.Screen_Controllers;
using System.Linq;
using com.customsolutions.android.inAppPurchasing;
using System.Globalization;

public partial class CurrencySummary : BaseMonoBehaviour, F_EventListener {
	/// <summary>
	/// Wallet show and hide events; their handlers move this object's parent to local x 0 and -432.
	/// </summary>
	public const string WALLET_ON = "WALLET_ON";
	public const string WALLET_OFF = "WALLET_OFF";
	/// <summary>
	/// Forwarded by OnAchievementClaimable, once, while waitingToSpawnAchievementTutorial is set.
	/// </summary>
	public const string TUT_ACHIEVEMENT_CLAIMABLE = "TUT_ACHIEVEMENT_CLAIMABLE";
	public const string ENERGY_GAINED_ANIMATION = "Pulse";
	public const string ENERGY_LOST_ANIMATION = "Pulse";

	/// <summary>
	/// With "0" appended this becomes the "N0" format: group separators and no decimals, so 1234567
	/// shows as 1,234,567 in a culture that groups with commas.
	/// </summary>
	private const string NUMBER_FORMAT = "N";
	/// <summary>
	/// Seconds between steps of both the currency count-up and the energy count-down coroutines.
	/// </summary>
	private const float UPDATE_RATE = 0.2f;
	/// <summary>
	/// Passed as the format provider to ToString; when it is null, .NET formats with the current
	/// culture.
	/// </summary>
	private NumberFormatInfo numberFormatInfo;
	
	[SerializeField]
	private GameObject parentOverride;
	
	[SerializeField]
	private tk2dSlicedSprite background;
	[SerializeField]
	private float backgroundMinSize;
	
	/// <summary>
	/// Width of one digit in screen pixels; FindCamera converts it into metersPerDigit for the
	/// layout code.
	/// </summary>
	[SerializeField]
	private float pixelsPerDigit;
	private float metersPerDigit;
	
	[SerializeField]
	private float lifeCrystalIconBaseX;
	[SerializeField]
	private float lifeCrystalTextBaseX;
	
	[SerializeField]
	private GameObject lifeCrystalsIcon;
	
	[SerializeField]
	private TextMeshPlus
		coinsText,
		lifeCrystalsText;
	
	[SerializeField]
	private tk2dSprite shopButtonSprite;
	[SerializeField]
	private F_Button coinShopButton;
	[SerializeField]
	private GameObject disabledShopButtonRoot;
	[SerializeField]
	private F_Button lifeCrystalShopButton;
	[SerializeField]
	private F_Button generalShopButton;
	
	/// <summary>
	/// When set, currency changes replace the text at once instead of counting towards the new
	/// amount.
	/// </summary>
	[SerializeField]
	private bool updateInstantly;
	
	//	Star stuff
	[SerializeField]
	private UnityEngine.GameObject starContainer;
	[SerializeField]
	private TextMeshPlus starCount;

	//	Achievement stuff
	[SerializeField]
	private F_Button achievementButton;
	[SerializeField]
	private GameObject pendingIcon;
	/// <summary>
	/// Taken from tk2dCamera.Inst in FindCamera and used only there, to convert the pixel width.
	/// </summary>
	private tk2dCamera camera;

	//	Currency animation processing
	private int
		displayedCoins,
		targetCoins,
		displayedLifeCrystals,
		targetLifeCrystals;
	
	//	Tutorial stuff
	private bool waitingToSpawnAchievementTutorial;

	[SerializeField]
	private GameObject
		currenciesRoot,
		energyRoot,
		backBarRoot,
		levelRoot;

	//	Energy
	[SerializeField]
	private F_Button outOfEnergyButton;
	[SerializeField]
	private TextMeshPlus
		energyTimer,
		energyCount;
	[SerializeField]
	private F_Animator energyAnimator;
	/// <summary>
	/// True while AnimateEnergyTextChange runs; OnEnergyChanged then leaves the count text to that
	/// coroutine.
	/// </summary>
	private bool animatingEnergyChange;
	[SerializeField]
	private GameObject energyTextChangeAnimator;

	/// <summary>
	/// Set in Init; when true, shop and achievement clicks ask CurrencyController to close the
	/// current popup.
	/// </summary>
	private bool forceClosePopups;
	
	/// <summary>
	/// Sets which sections show and wires the listeners; the three shop buttons get their click
	/// handlers only when showAchievements is true.
	/// </summary>
	public void Init(bool showAchievements, bool spawnBackBar, bool spawnEnergy, bool spawnCurrencies, bool spawnLevel, bool disableShopButton, bool forceClosePopups) {
		this.forceClosePopups = forceClosePopups;

		Debug.Log(string.Format("Init of CUrrencySummary with parameters: showAchievements = {0}, spawnBackBar = {1}, spawnEnergy = {2}, spawnCurrencies = {3}, spawnLevel = {4}", showAchievements, spawnBackBar, spawnEnergy, spawnCurrencies, spawnLevel));
		
		starContainer.SetActive(MissionLibrary._Instance.gameMissionManager.starsCanBeElectedForReward()); //deactivates star display according to the level mission save (has this mission been opened?)
 
		starCount.text = StarManager._Instance.CurrentStarCount + "/" + StarManager._Instance.StarLimit; //assigns current star count to the star display
		// Every registration made here has a matching removal in OnDestroy.
		AddListeners();
		if (showAchievements)
		{
			lifeCrystalShopButton.addReleaseDelegate += OnLifeCrystalShopClick;
			coinShopButton.addReleaseDelegate += OnCoinShopClick;
			generalShopButton.addReleaseDelegate += OnGeneralShopClick;
			SetupAchievementButton(true);
		}
		
		// A purchase that finished before this bar was set up shows its receipt now; clearing the
		// flag first keeps a later Init from showing the same receipt again.
		if (SoomlaIntegration.purchaseSucceeded)
		{
			SoomlaIntegration.purchaseSucceeded = false;
			GUIReceiptScreenController.coinPurchase = SoomlaIntegration.purchasedCoinPackage;
			PopupManager.SpawnPopUp(Popups.GUIReceiptScreen);
		}

		currenciesRoot.SetActive(spawnCurrencies);
		energyRoot.SetActive(spawnEnergy);
		backBarRoot.SetActive(spawnBackBar);
		levelRoot.SetActive(spawnLevel);
		
		// The energy text, animation and out-of-energy button are set up only when the energy
		// section is shown.
		if (spawnEnergy)
			SetupEnergy();
	}

	/// <summary>
	/// Sizes the background for the UI camera and shows the wallet as it stands.
	/// </summary>
	protected override void Start() {
		base.Start();
		// metersPerDigit has to be computed before Update resizes the background from it.
		FindCamera();
		// Passing null is fine because the handlers ignore the parameter. With updateInstantly
		// off, the counts start from displayedCoins and displayedLifeCrystals, which are 0 at this
		// point.
		OnCoinsChanged(null);
		OnLifeCrystalsChanged(null);
	}

	private void FindCamera() {
		if (tk2dCamera.Inst == null)
			Debug.Log("tk2dCamera.Inst is null - unceremoniously failing");
		else
		  camera = tk2dCamera.Inst;
		
		if (background == null)
			Debug.Log("background is null - unceremoniously failing");
		
		
		// Evaluated left to right: pixelsPerDigit divided by the camera's size at distance 1, then
		// multiplied by Screen.height; for example 20 / 2 * 1000 = 10000.
		metersPerDigit = pixelsPerDigit / camera.GetSizeAtDistance(1) * Screen.height;
	}
	
	private void AddListeners() {
		// Each registration is guarded by DoesEventExist, so an event not declared with the event
		// manager at Init time stays unsubscribed for this object's whole life.
		if (_EventManager.DoesEventExist(DataManager.CURRENCY_CHANGED)) {
			// Both handlers hang on the same currency event, so any currency change refreshes both
			// counts.
			_EventManager.RegisterListener(DataManager.CURRENCY_CHANGED, OnCoinsChanged);
			_EventManager.RegisterListener(DataManager.CURRENCY_CHANGED, OnLifeCrystalsChanged);
		}
		if (_EventManager.DoesEventExist(WALLET_ON))
			_EventManager.RegisterListener(WALLET_ON, WalletOnEventHandler);
		if (_EventManager.DoesEventExist(WALLET_OFF))
			_EventManager.RegisterListener(WALLET_OFF, WalletOffEventHandler);
		if (_EventManager.DoesEventExist(GUIReceiptScreenController.RECEIPT_CLOSE))
			_EventManager.RegisterListener(GUIReceiptScreenController.RECEIPT_CLOSE, WalletOnEventHandler);
		if (_EventManager.DoesEventExist(StarManager.CURRENT_STAR_COUNT_CHANGED)) {
			EventParamsInfo epi = new EventParamsInfo();
			// Draws the star text once before subscribing; the empty params are fine because
			// HandleStarChange ignores them.
			HandleStarChange(epi);
			// Registered as an F_EventListener object rather than as a delegate, and removed the
			// same way in OnDestroy.
			_EventManager.RegisterListener(StarManager.CURRENT_STAR_COUNT_CHANGED, this);
		}
		if (_EventManager.DoesEventExist(DataLibrary.EVENT_CLAIMABLE_BADGE))
			_EventManager.RegisterListener(DataLibrary.EVENT_CLAIMABLE_BADGE, OnAchievementClaimable);
		if (_EventManager.DoesEventExist(DataManager.ENERGY_SHOW_LOSS))
			_EventManager.RegisterListener(DataManager.ENERGY_SHOW_LOSS, OnEnergyShowLoss);
		if (_EventManager.DoesEventExist(DataManager.ENERGY_CHANGED))
			_EventManager.RegisterListener(DataManager.ENERGY_CHANGED, OnEnergyChanged);
	}

	/// <summary>
	/// Shows the wallet's coins: at once, or counting towards them.
	/// </summary>
	private void OnCoinsChanged(EventParamsInfo epi) {
		// UpdateSingleCurrency reads displayedCoins as its starting point before that field is set
		// to the target below, so each count runs from the last target to the new one.
		targetCoins = WalletManager.Instance.CoinBalance;
		if (updateInstantly)
			coinsText.text = targetCoins.ToString(NUMBER_FORMAT + "0", numberFormatInfo);
		else
			UpdateSingleCurrency(coinsText, targetCoins);
		displayedCoins = targetCoins;
	}

	private void OnLifeCrystalsChanged(EventParamsInfo epi) {
		// Same scheme as OnCoinsChanged, using the life-crystal balance and displayedLifeCrystals.
		targetLifeCrystals = WalletManager.Instance.LifeCrystalBalance;
		if (updateInstantly)
			lifeCrystalsText.text = targetLifeCrystals.ToString(NUMBER_FORMAT + "0", numberFormatInfo);
		else
			UpdateSingleCurrency(lifeCrystalsText, targetLifeCrystals);
		displayedLifeCrystals = targetLifeCrystals;
	}

	/// <summary>
	/// Moves the parent back to x 0 and clears the purchase flag; RECEIPT_CLOSE is handled here as
	/// well.
	/// </summary>
	private void WalletOnEventHandler(EventParamsInfo epi) {
		// Not always supposed to respond to this event. Done for required use cases only.
		transform.parent.localPosition = new Vector3(0, 0, 0);
		SoomlaIntegration.purchaseSucceeded = false;
		HandleStarChange(epi);
	}

	/// <summary>
	/// Counterpart of WalletOnEventHandler: moves the parent to x -432.
	/// </summary>
	private void WalletOffEventHandler(EventParamsInfo epi) {
		// Not always supposed to respond to this event. Done for required use cases only.
		transform.parent.localPosition = new Vector3(-432, 0, 0);
		SoomlaIntegration.purchaseSucceeded = false;
		HandleStarChange(epi);
	}
	
	/// <summary>
	/// Chooses the start value by which text is passed: coinsText starts from displayedCoins,
	/// lifeCrystalsText from displayedLifeCrystals, and any other text from the current star count.
	/// </summary>
	private void UpdateSingleCurrency(TextMeshPlus textMesh, int quantity) {
		//initiate text change
		StartCoroutine(AnimateText(textMesh, textMesh == coinsText ? displayedCoins : textMesh == lifeCrystalsText ? displayedLifeCrystals : StarManager._Instance.CurrentStarCount, quantity));
	}
	
	/// <summary>
	/// Counts the text from one amount to the other, a quarter of the way each UPDATE_RATE.
	/// </summary>
	private IEnumerator AnimateText(TextMeshPlus textMesh, int from, int to) {
		// Each step covers a quarter of the remaining gap, truncated towards zero, but is at least
		// 1 so the loop always reaches the target. Example: from 0 to 10 the text shows 2, 4, 5,
		// 6, 7, 8, 9, 10.
		while (from != to) {
			int step = (to - from) / 4;
			from += step != 0 ? step : System.Math.Sign(to - from);
			textMesh.text = from.ToString(NUMBER_FORMAT + "0", numberFormatInfo);
			yield return new WaitForSeconds(UPDATE_RATE);
		}
	}

	/// <summary>
	/// Counts the energy shown down to the energy left, one a UPDATE_RATE, then lets changes show
	/// again.
	/// </summary>
	private IEnumerator AnimateEnergyTextChange(int energy, int shownEnergy) {
		// Plays the clip once, then shows every value from shownEnergy down to energy inclusive,
		// one per UPDATE_RATE; OnEnergyShowLoss passes energy + 1 and energy, so two values are
		// shown.
		energyAnimator.DoAnimation(ENERGY_LOST_ANIMATION);
		for (int shown = shownEnergy; shown >= energy; shown--) {
			energyCount.text = shown.ToString();
			yield return new WaitForSeconds(UPDATE_RATE);
		}
		// Cleared only after the last value is shown, so ENERGY_CHANGED events during the
		// count-down leave the number alone.
		animatingEnergyChange = false;
	}

	/// <summary>
	/// Ignores its parameter and reads the count and the limit straight from StarManager, giving
	/// text such as "12/45".
	/// </summary>
	private void HandleStarChange(EventParamsInfo epi) {
		starCount.text = StarManager._Instance.CurrentStarCount + "/" + StarManager._Instance.StarLimit; //assigns current star count to the star display
	}
	
	/// <summary>
	/// Hiding returns before the click handler is added, so a hidden achievements button gets no
	/// listener.
	/// </summary>
	private void SetupAchievementButton(bool shouldShow) {
		NGUITools.SetActive(achievementButton.gameObject, shouldShow);
		
		if (!shouldShow)
			return;
		
		UpdatePendingAchievements();
		
		achievementButton.addReleaseDelegate += AchievementsClicked;
	}
	
	private void SetupEnergy() {
		// Shows the saved energy and timer as they stand now; later changes arrive through
		// OnEnergyChanged.
		energyTimer.text = DataLibrary._Instance.gameSave.timeToCompleteEnergy;
		energyCount.text = ((int)DataLibrary._Instance.gameSave.playerProgress.energy).ToString();
		
		energyAnimator.DoAnimation("FadeToWhite");
		
		outOfEnergyButton.addReleaseDelegate += OnOutOfEnergyClick;
	}
	
	private void OnOutOfEnergyClick(F_Button button) {
		PopupManager.SpawnPopUp(Popups.GUIRechargeEnergyBundlesScreen);
	}
	
	private void AchievementsClicked(F_Button button) {
		// With forceClosePopups set, the current popup closes before the achievements screen is
		// spawned.
		if (forceClosePopups)
		CurrencyController.ClosePopupFirst();
		PopupManager.SpawnPopUp(Popups.GUIAchievementsScreen);
	}
	
	
	private void OnEnergyShowLoss(EventParamsInfo epi) {
		// Shows the saved energy + 1 at once, matching the first value the count-down draws: with
		// 3 saved, the text shows 4, then 3.
		energyCount.text = ((int)DataLibrary._Instance.gameSave.playerProgress.energy + 1).ToString();
		
		// Set before the coroutine starts, so an ENERGY_CHANGED that arrives in the meantime does
		// not overwrite the count.
		animatingEnergyChange = true;
		
		StartCoroutine(AnimateEnergyTextChange((int)DataLibrary._Instance.gameSave.playerProgress.energy, (int)DataLibrary._Instance.gameSave.playerProgress.energy + 1));
	}
	
	private void OnEnergyChanged(EventParamsInfo epi) {
		if (!animatingEnergyChange)
			energyCount.text = epi.GetParam<int>(DataManager.ENERGY_CHANGED_CALLER_KEY, -1).ToString();
		
		energyTimer.text = DataLibrary._Instance.gameSave.timeToCompleteEnergy;
			
		energyAnimator.DoAnimation("Pulse");
	}
	
	private void OnAchievementClaimable(EventParamsInfo epi) {
		// Only a non-null mission in the event turns the badge on; this handler never turns it
		// off.
		if (epi.GetParam<MissionManager<GeneralMissionManager>.MissionProgress>(DataLibrary.EVENT_CLAIMABLE_BADGE_KEY, (MissionManager<GeneralMissionManager>.MissionProgress) null) != null)
			pendingIcon.SetActive(true);
		
		// The tutorial event is sent at most once per wait, because the flag is cleared right
		// after sending.
		if (waitingToSpawnAchievementTutorial) {
			_EventManager.SendEvent(TUT_ACHIEVEMENT_CLAIMABLE, epi);
			waitingToSpawnAchievementTutorial = false;
		}
	}
	
	/// <summary>
	/// The badge needs all five checks; &amp;&amp; short-circuits, so the properties are never read
	/// on a null loadResponse.
	/// </summary>
	private void UpdatePendingAchievements() {
		// Only show the pending badge if we have loaded from LocationManager and the result is not empty
		pendingIcon.SetActive(DataLibrary._Instance.CheckIsMissionClaimed()
			&& LocationManager._Instance.loadResponse != null
			&& LocationManager._Instance.loadResponse.IsComplete
			&& LocationManager._Instance.loadResponse.WasSuccessful
			&& !LocationManager._Instance.loadResponse.ReturnedEmpty);
	}

	//	Updates the number of stars earned out of the total number shown on the main map
	private void UpdateStars() {
		// Recounts first, so the text shows the fresh total rather than the previous count.
		StarManager._Instance.RecountStars();
		starCount.text = StarManager._Instance.CurrentStarCount + "/" + StarManager._Instance.StarLimit;		
	}
	
	private void OnCoinShopClick(F_Button button) {
		// Each click adds a new CentralizeForScreenTransition to this object, configured with this
		// object and its grandparent; the coin shop spawns when that component reports completion.
		CentralizeForScreenTransition goToCoinShopCentralizer = gameObject.AddComponent<CentralizeForScreenTransition>();
		goToCoinShopCentralizer.ConfigureThis(this.gameObject, this.transform.parent.parent.gameObject);
		
		goToCoinShopCentralizer.OnComplete += CurrencyController.SpawnCoinShop;

		// Closing the popup is requested straight after the transition is set up, not when it
		// completes.
		if (forceClosePopups)
			CurrencyController.ClosePopupFirst();
	}
	
	private void OnLifeCrystalShopClick(F_Button button) {
		// Same flow as OnCoinShopClick, ending in the life-crystal shop.
		CentralizeForScreenTransition goToLifeCrystalShopCentralizer = gameObject.AddComponent<CentralizeForScreenTransition>();
		goToLifeCrystalShopCentralizer.ConfigureThis(this.gameObject, this.transform.parent.parent.gameObject);
		
		goToLifeCrystalShopCentralizer.OnComplete += CurrencyController.SpawnLifeCrystalShop;
		
		if (forceClosePopups)
			CurrencyController.ClosePopupFirst();
	}
	
	private void OnGeneralShopClick(F_Button button) {
		// Same flow as OnCoinShopClick, ending in the general shop.
		CentralizeForScreenTransition goToLifeCrystalShopCentralizer = gameObject.AddComponent<CentralizeForScreenTransition>();
		goToLifeCrystalShopCentralizer.ConfigureThis(this.gameObject, this.transform.parent.parent.gameObject);
		
		goToLifeCrystalShopCentralizer.OnComplete += CurrencyController.SpawnGeneralShop;
		
		if (forceClosePopups)
			CurrencyController.ClosePopupFirst();
	}
	
	/// <summary>
	/// Hides disabledShopButtonRoot and removes the three click handlers added in Init, so clicks
	/// on those buttons no longer reach this component.
	/// </summary>
	private void DisableShopButtons() {
		EnableShopButton();
		coinShopButton.addReleaseDelegate -= OnCoinShopClick;
		lifeCrystalShopButton.addReleaseDelegate -= OnLifeCrystalShopClick;
		generalShopButton.addReleaseDelegate -= OnGeneralShopClick;
	}
	
	private void EnableShopButton() {
		NGUITools.SetActive(disabledShopButtonRoot, false);
	}
	
	private void EnterShop(EventParamsInfo epi) {
		DisableShopButtons();
	}
	
	private void ExitShop(EventParamsInfo epi) {
		EnableShopButton();
	}

	//	Update is used to keep the currency summary background in top-left corner of screen properly anchored
	//  when changing resolutions.
	private void Update()
	{
		UpdateBackgroundSize();
	}
	
	/// <summary>
	/// Mirrors AddListeners event by event, with the same DoesEventExist guards.
	/// </summary>
	protected override void OnDestroy() {
		if (_EventManager.DoesEventExist(DataManager.CURRENCY_CHANGED)) {
			_EventManager.RemoveListener(DataManager.CURRENCY_CHANGED, OnCoinsChanged);
			_EventManager.RemoveListener(DataManager.CURRENCY_CHANGED, OnLifeCrystalsChanged);
		}
		if (_EventManager.DoesEventExist(WALLET_ON))
			_EventManager.RemoveListener(WALLET_ON, WalletOnEventHandler);
		if (_EventManager.DoesEventExist(WALLET_OFF))
			_EventManager.RemoveListener(WALLET_OFF, WalletOffEventHandler);
		if (_EventManager.DoesEventExist(GUIReceiptScreenController.RECEIPT_CLOSE))
			_EventManager.RemoveListener(GUIReceiptScreenController.RECEIPT_CLOSE, WalletOnEventHandler);
		if (_EventManager.DoesEventExist(StarManager.CURRENT_STAR_COUNT_CHANGED))
			_EventManager.RemoveListener(StarManager.CURRENT_STAR_COUNT_CHANGED, this);		
		if (_EventManager.DoesEventExist(DataLibrary.EVENT_CLAIMABLE_BADGE))
			_EventManager.RemoveListener(DataLibrary.EVENT_CLAIMABLE_BADGE, OnAchievementClaimable);
		if (_EventManager.DoesEventExist(DataManager.ENERGY_SHOW_LOSS))
			_EventManager.RemoveListener(DataManager.ENERGY_SHOW_LOSS, OnEnergyShowLoss);
		if (_EventManager.DoesEventExist(DataManager.ENERGY_CHANGED))
			_EventManager.RemoveListener(DataManager.ENERGY_CHANGED, OnEnergyChanged);
		
		if (achievementButton != null)
			achievementButton.addReleaseDelegate -= AchievementsClicked;

		outOfEnergyButton.addReleaseDelegate -= OnOutOfEnergyClick;
	}
	#region Layout
	
	private void UpdateBackgroundSize() {
		// The width depends on the digit count of the saved coins: (int)Log10 of the count is
		// digits minus 1. Example: 12345 coins gives 4, so the width is the larger of
		// metersPerDigit × (10 − 4) × 3.25 and backgroundMinSize.
		if (background != null)
			background.dimensions = new Vector2(Mathf.Max(metersPerDigit * (10 - (int)Mathf.Log(DataLibrary._Instance.gameSave.playerProgress.coins, 10)) * 3.25f, backgroundMinSize), background.dimensions.y);
		// Uses the same digit term: with 12345 coins the icon's x is lifeCrystalIconBaseX ×
		// metersPerDigit × 3; y and z are kept.
		if (lifeCrystalsIcon != null)
			lifeCrystalsIcon.transform.localPosition = new Vector3(lifeCrystalIconBaseX * metersPerDigit * ((int)Mathf.Log(DataLibrary._Instance.gameSave.playerProgress.coins, 10) - 1), lifeCrystalsIcon.transform.localPosition.y, lifeCrystalsIcon.transform.localPosition.z);
	}
	
	#endregion
}
