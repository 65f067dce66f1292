/*
 * Runs the out-of-charge pop-up for a rider or glider. It shows the character's icon, a charge
 * gauge from zero to the maximum, a refill purchase and a watch-video button. CreatePopUpWindow
 * resolves the character, registers the ad listeners and sets up the buttons. AD_STARTED and
 * AD_CLOSED lock and unlock the buttons. A bought refill posts CHARGE_REFILLED and shows a
 * confirmation whose closing exits the window as OK. The video button sets watchedVideo and exits
 * as OK straight away, and OnDestroy removes the ad listeners added at setup.
 */
using UnityEngine;

public class PopUpGO_OutOfCharge : PopUpGOAbstract
{						
	/// <summary>
	/// Icon folders; the character id is appended as the file name.
	/// </summary>
	public const string GLIDER_PATH = "Art/Rewards/";
	public const string RIDER_PATH  = "Art/CharacterBusts/";

	[SerializeField] private tk2dSpriteFromTexture rentedIcon;
	private   string       characterId;
	private   CharacterData.CharacterType    type;
	private   CharacterDefinition currentCharacterDefinition;
	[SerializeField] private F_Button           watchVideoButton    = null;
	[SerializeField] private PurchaseButton     purchaseForCurrency = null;
	[SerializeField] private F_Button           cancelButton        = null;
	[SerializeField] private GameObject         videoNotAvailableRoot = null;
	[SerializeField] private TextMeshPlus       nextVideoTimeText     = null;
    [SerializeField] private F_Animator         chargedIconAnimator   = null;
    [SerializeField] private GameObject         notChargedIcon        = null;
    /// <summary>
    /// Shop item looked up under REFILL_CURRENCY_ID in SetupButtons; it supplies the purchase price
    /// and the amount shown on the confirmation.
    /// </summary>
    private ShopPurchasableManager.CurrencyItem refillBundle;
    [SerializeField] private TextMeshPlus emptyCount;
    [SerializeField] private TextMeshPlus fullCount;

    /// <summary>
    /// Set by the video button and cleared by OnVideoFailed; Update copies it onto the charged and
    /// uncharged icons every frame.
    /// </summary>
    private bool watchedVideo = false;

    [SerializeField] private LocalizableTextMeshPlus description;
    private const string REFILL_CURRENCY_ID = "energy_refill";
    private const string CHARGE_REFILLED = "ui_charge_refilled";
		
		/// <summary>
		/// parameters[0], when given, is the id of the character out of charge and parameters[1]
		/// its CharacterType; without them it is the rider played now.
		/// </summary>
		public override void CreatePopUpWindow (params object[] parameters)
		{
			// Falls back to the current rider id, and then to the default rider when that id is
			// null. Example: called with no arguments and no current rider, it uses DEFAULT_RIDER
			// as a Rider.
			characterId = parameters.Length > 0 ? (string)parameters[0] : (PlayerInfo.Instance.CurrentRiderId ?? PersistentDataManager.DEFAULT_RIDER);
			type = parameters.Length > 1 ? (CharacterData.CharacterType)parameters[1] : CharacterData.CharacterType.Rider;
			bool isGlider = type == CharacterData.CharacterType.Glider;
			(isGlider ? DashApplication.gameData.Gliders : DashApplication.gameData.Riders).TryGetValue(characterId, out currentCharacterDefinition);
			rentedIcon.Load((isGlider ? GLIDER_PATH : RIDER_PATH) + characterId, CoreDefinitions.USER);

			// The gauge reads 0 against MAX_CHARGE and starts on the uncharged icon until
			// watchedVideo changes it in Update.
			emptyCount.Text = "0";
			fullCount.Text = RunMode.Instance.GetCurrentRunSetting(RunModeConstants.MAX_CHARGE).ToString();
			chargedIconAnimator.gameObject.SetActive(false);
			notChargedIcon.SetActive(true);

			// Assigned with =, so it replaces any earlier handler on the cancel button.
			cancelButton.OnClick = delegate(F_Button button) { Exit(); };
			RegisterListeners();
			SetupButtons();
	    }
		
		/// <summary>
		/// A watched video shows the character charged.
		/// </summary>
		void Update ()
		{
			chargedIconAnimator.gameObject.SetActive(watchedVideo);
			notChargedIcon.SetActive(!watchedVideo);
		}
		
		private void RegisterListeners()
		{
            EventManager.GetInstance().AddListener(EventId.AD_NOT_READY, "PopUpGO_OutOfCharge.AD_NOT_READY", OnVideoFailed);

            EventManager.GetInstance().AddListener(EventId.AD_STARTED, "PopUpGO_OutOfCharge.AD_STARTED", OnAdStateChange);
            EventManager.GetInstance().AddListener(EventId.AD_CLOSED,  "PopUpGO_OutOfCharge.AD_CLOSED",  OnAdStateChange);
		}
		
		private void SetupButtons()
		{
			watchVideoButton.OnClick = OnVideoButton;
			
			// The item under REFILL_CURRENCY_ID must be a CurrencyItem for this cast to succeed;
			// its CurrencyCost prices the purchase button.
			refillBundle = (ShopPurchasableManager.CurrencyItem)ShopPurchasableManager.GetInstance().getItem(REFILL_CURRENCY_ID);
			
			purchaseForCurrency.SetOnPurchaseSuccess(OnChargePurchase);
			
			purchaseForCurrency.SetCost(refillBundle.CurrencyCost);
			// The description gets MAX_CHARGE as its maxCharge number parameter.
			description.SetValue(new uSuite.Parameter("maxCharge", RunMode.Instance.GetCurrentRunSetting(RunModeConstants.MAX_CHARGE), LocalizableObject.LocalizedObject.NUMBER));
			
            // Ad readiness is read once here; OnVideoFailed disables the video button again if an
            // AD_NOT_READY event arrives.
            if (AdManager.GetInstance().IsReady())
            {
				videoNotAvailableRoot.SetActive(false);
				watchVideoButton.SetIsEnabled(true);
            }
            else
            {
				videoNotAvailableRoot.SetActive(true);
				watchVideoButton.SetIsEnabled(false);
            }

            // The wait is rounded up: a setting of 12.2 shows as 13, followed by the localized
            // word for seconds.
            nextVideoTimeText.Text = Mathf.CeilToInt(RunMode.Instance.GetCurrentRunSetting(RunModeConstants.TIME_UNTIL_NEW_VIDEO_AVAILABLE)) + Localizer.GetInstance().GetLocalization("util_seconds");
		}
		
		private void OnVideoFailed()
		{
			watchedVideo = false;
			videoNotAvailableRoot.SetActive(true);
			watchVideoButton.SetIsEnabled(false);
		}
		
        private void OnChargePurchase(PurchaseButton button)
        {
            GrantCharge();
        }

        /// <summary>
        /// Posts CHARGE_REFILLED with a value of 1 and notifies the local notification manager. It
        /// then shows a confirmation that carries the bundle amount and whose closing runs
        /// OnExitOk.
        /// </summary>
        private void GrantCharge()
	    {
	        EventManager.GetInstance().PostEvent(EventId.CHARGE_REFILLED, EventParamsFactory.GetInstance().GetEventParamsInfo(EventParmType.CHARGE_REFILLED, 1));
			LocalNotificationManager.GetInstance().OnRefillComplete();
		    PopUp_Purchase popup = Utils.CreatePopUp(CHARGE_REFILLED, CHARGE_REFILLED, OnExitOk) as PopUp_Purchase;
		    popup.SetCurrencyReward(refillBundle.CurrencyAmount);
	    }

        /// <summary>
        /// When the refill confirmation closes, this window exits as OK.
        /// </summary>
        private void OnExitOk(string[] parameters)
        {
            ExitPanel(new string[] { ExitButtonResult.OK.ToString() });
        }

        /// <summary>
        /// Marks the video as watched and exits as OK at once, the same result a bought refill
        /// gives after its confirmation.
        /// </summary>
        private void OnVideoButton(F_Button button)
        {
			watchedVideo = true;
 
            ExitPanel(new string[] { ExitButtonResult.OK.ToString()});
        }

        protected override void ExitPanel(string[] parameters)
        {
            if (_exitCallback != null)
            {
                _exitCallback(parameters);
            }
        }

        void OnDestroy()
        {
            EventManager.GetInstance().RemoveListener(EventId.AD_NOT_READY, OnVideoFailed);

            EventManager.GetInstance().RemoveListener(EventId.AD_STARTED, OnAdStateChange);
            EventManager.GetInstance().RemoveListener(EventId.AD_CLOSED,  OnAdStateChange);
        }


        /// <summary>
        /// AD_STARTED disables the video, cancel and purchase buttons; any other event routed here,
        /// such as AD_CLOSED, enables all three.
        /// </summary>
        private void OnAdStateChange(EventParamsInfo epi)
        {
            bool isAdShowing = (EventId)epi.Type == EventId.AD_STARTED;

            watchVideoButton.SetIsEnabled(!isAdShowing);
            cancelButton.SetIsEnabled(!isAdShowing);
            purchaseForCurrency.SetIsEnabled(!isAdShowing);
        }
}
