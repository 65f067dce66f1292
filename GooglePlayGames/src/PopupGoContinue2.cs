using UnityEngine;
using Zenmetor.Localization;
using Fathom;

public partial class PopupGoContinue2 : PopUpGOAbstract
{
    #region constants
    private const string TIMER_OVERLAY_SPRITE_FORMAT = "graphic_timer_bg_{0}";

    private const int TIMER_OVERLAY_DIVISION_COUNT = 12;

    private const float SINGLE_BUTTON_Y = -5.68f;

    public const string UNPAUSE_AFTER_TUTORIAL = "UNPAUSE_AFTER_TUTORIAL";
    public const string PAUSE_COUNTER_FOR_TUTORIAL = "PAUSE_COUNTER_FOR_TUTORIAL";
    public const string CONTINUE_POPUP = "CONTINUE_POPUP";
    #endregion

    #region inspector members

    [SerializeField]
    private tk2dSprite timerBG;

    [SerializeField]
    private tk2dSprite timerOverlay;

    [SerializeField]
    private TextMeshPlus timerText;

    [SerializeField]
    private F_Animator timerTextAnimator;

    [SerializeField]
    private int barMinSize;

    [SerializeField]
    private int barMaxSize;

    [SerializeField]
    private float barTimeout;
    
    [SerializeField]
    private F_Button quitArea;

    [SerializeField]
    private float timeSpeedupPerClick;

    [SerializeField]
    private PurchaseButton purchaseButton;

    [SerializeField]
    private F_Button saveMeButton;

    [SerializeField]
    private F_Button watchAdButton;

    [SerializeField]
    private TextMeshPlus lifeCrystalCount;

    [SerializeField]
    private GameObject lifeCrystals;

    [SerializeField]
    private GameObject playerMeshAnchor;
    
    private Animator riderAnimator;
    private Animator gliderAnimator;

    [SerializeField]
    private Camera deathAnimCam;

    #endregion

    #region private members

    private float timeRemaining;
    private float timeMultiplier;
    private bool isWaitingForImpulsePurchase = false;
    private bool closing = false;
    private bool watchingAd = false;
    private bool pausedForTutorial = false;
    private bool pausedForShop = false;
    // stays around for the entire race sesh...
    private static bool adWasWatchedThisRevive = false;

    #endregion

    [SerializeField]
    private tk2dSlicedSprite timerBar;

    [SerializeField]
    private GameObject orText;

    [SerializeField]
    private GameObject progressBarRoot;

    [SerializeField]
    private F_Button cancelButton;

	private static bool adHasBeenWatched = false;
	
	public static void ResetAdWatched()
	{
		adHasBeenWatched = false;	
	}

    public override void CreatePopUpWindow(params object[] parameters)
    {
        timeRemaining = 10;
        timeMultiplier = (barMaxSize - barMinSize) / timeRemaining;

        EventManager evtMgr = EventManager.instance;

        evtMgr.AddListener(EventId.TutorialPopupCreated, PauseCounterForTutorial);
        evtMgr.AddListener(EventId.ShopEntered, ShopEntered);
        evtMgr.AddListener(EventId.ShopExited, ShopExited);
        evtMgr.AddListener(EventId.BeginTutorialStep, UnpauseForTutorial);

        timerBG.SetSprite("graphic_timer_bg");
        timerOverlay.SetSprite("graphic_timer_bar_0");

        quitArea.SetClickDelegate(ExitContinue);

        lifeCrystalCount.text = "x" + Data.InGame.LifeCrystals;

        if(parameters != null && parameters.Length > 0 && parameters[0] != null && parameters[0] is int)
        {
            SetTimeout((int)parameters[0]);
        }

        if(parameters != null && parameters.Length > 0 && parameters[0] != null && parameters[0] is RaceDeathType)
        {
            purchaseButton.itemDefinition.PopupGoTag = ((RaceDeathType)parameters[0]).ToString();
        }

        purchaseButton.purchaseMade += OnPurchaseMade;
        purchaseButton.PurchaseFailedHandler += OnPurchaseFailure;
        purchaseButton.OnPurchaseCompleted += OnPurchaseButton;

        // Hitting enter would confirm this purchase instead of a previous one.
        purchaseButton.SetMappedKeyCode(KeyCode.None);
        saveMeButton.SetInputMapping(InputBinding.Confirm);

        Vector3 riderReferencePoint = new Vector3(deathAnimCam.WorldToScreenPoint(playerMeshAnchor.transform.position).x,
                                                deathAnimCam.WorldToScreenPoint(playerMeshAnchor.transform.position).y,
                                                deathAnimCam.transform.position.z + Constants.DEFAULT_Z_DISTANCE);

        if(SingletonManager<RacerManager>.instance.PlayerRacer != null)
        {
            SplineEffectHandler efx = SingletonManager<RacerManager>.instance.PlayerRacer.GetComponent<SplineEffectHandler>();
            
            GameObject player = (efx != null ? efx.VisualObject : null) ?? SingletonManager<RacerManager>.instance.PlayerRacer;

            GameObject go = Instantiate(player) as GameObject;

            go.layer = LayerNames.MENU_LAYER;

            go.transform.position = deathAnimCam.ScreenToWorldPoint(riderReferencePoint);
            go.transform.localScale = SingletonManager<RacerManager>.instance.PlayerRacer.transform.localScale * 47.8f;
            go.transform.parent = deathAnimCam.transform;
            go.transform.localEulerAngles = new Vector3(-46.8f, 180, 0);

            riderAnimator = go.GetComponent<Animator>() ?? go.GetComponentInChildren<Animator>();
            
            MountGlider playerMountGlider = player.GetComponent<MountGlider>();

            if(playerMountGlider != null && playerMountGlider.MountedGlider != null)
            {
                Glider gliderObject = (Glider)Instantiate(playerMountGlider.MountedGlider);
                gliderObject.transform.position = go.transform.position;
                gliderObject.transform.parent = go.transform;
                gliderObject.transform.eulerAngles = new Vector3(0, 0, 45);
                gliderObject.transform.localPosition = new Vector3(-0.155614f, 0.1090729f, 0);
                gliderObject.transform.localRotation = Quaternion.identity;
                gliderObject.transform.localScale = Vector3.one;
                gliderObject.DisableSound();
                
                SetLayerRecursively(gliderObject.gameObject, LayerNames.MENU_LAYER);
                
                gliderAnimator = gliderObject.gameObject.GetComponent<GliderAnim>().BaseAnimator;
            }
        }

        if(Data.GetSavedInt(GameSettings.SAVE_COUNTER) == 0)
        {
            saveMeButton.gameObject.SetActive(false);
            watchAdButton.transform.localPosition = new Vector3(watchAdButton.transform.localPosition.x, SINGLE_BUTTON_Y, watchAdButton.transform.localPosition.z);
            lifeCrystals.SetActive(false);

            watchAdButton.SetClickDelegate(OnWatchAd);
            watchAdButton.SetInputMapping(InputBinding.Confirm);

            LeanTween.value(gameObject, SetTimerOverlay, 0f, 1f, barTimeout).setOnComplete(ExitContinue);
        }
        else
        {
            watchAdButton.gameObject.SetActive(false);

            saveMeButton.SetClickDelegate(OnSaveMe);
            watchAdButton.SetInputMapping(InputBinding.Confirm);

            LeanTween.value(gameObject, SetTimerOverlay, 0f, 1f, barTimeout).setOnComplete(ExitContinue).setUseEstimatedTime(true);
		}
        
		Data.MissionProgress.ResetVelociBotCount();
        deathTime = Time.realtimeSinceStartup;
        F_EventManager.SendEvent(DashFollowCam.CONTINUE_SCREEN_TOGGLE, new ContinueScreenTParamInfo { Value = true });
    }
    
    private void OnPurchaseButton(F_Button button)
    {
        ExitPanel(new string[]{CONTINUE_POPUP});
	}
    
    /// <summary>
    /// The copy of the racer shown in the popup plays its death.
    /// </summary>
    private void SetupPlayer()
    {
        if (riderAnimator != null)
            riderAnimator.Play(TrackConductor.DEATH_ANIM);
        if (gliderAnimator != null)
            gliderAnimator.Play(TrackConductor.DEATH_ANIM);
    }

    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if(null == obj)
        {
            return;
        }

        obj.layer = newLayer;

        foreach(Transform child in obj.transform)
        {
            if(null == child)
            {
                continue;
            }

            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    protected void Update()
    {
        if(isWaitingForImpulsePurchase)
        {
            PollForImpulsePurchase();
        }
    }

    private void OnSaveMe(F_Button button)
    {
        ExitPanel(new string[]{CONTINUE_POPUP});
    }

    private void OnWatchAd(F_Button button)
    {
        watchingAd = true;
        adWasWatchedThisRevive = true;

        yy.Log(CONTINUE_POPUP);
        ExitPanel(new string[]{CONTINUE_POPUP});
    }

    private void OnClickPurchaseButton(F_Button button)
    {
        purchaseButton.itemDefinition.PopupGoTag = PopupGoContinue2.CONTINUE_POPUP;
        purchaseButton.Purchase();
    }

    private void SkynestAdStarted(string placement, SkynestAds.AdState state)
    {
        switch(state)
        {
            case SkynestAds.AdState.COMPLETE:
                OnSuccess();
                break;

            case SkynestAds.AdState.FAILED:
                OnFailed();
                break;

            case SkynestAds.AdState.STARTED:
                AdStarted();
                break;

            case SkynestAds.AdState.CLOSE:
                AdFinished();
                break;
        }
    }

    private void OnSuccess()
    {
        EventManager.Send(EventId.RewardedVideoCompleted);
    }

    /// <summary>
    /// The ad did not play: it earns nothing, and the button does not offer it again.
    /// </summary>
    private void OnFailed()
    {
        watchingAd = false;
        adWasWatchedThisRevive = false;
        watchAdButton.SetIsEnabled(false);
    }

    private void AdStarted()
    {
#if UNITY_EDITOR
        OnSuccess();
#endif
    }

    private void AdFinished()
    {
        ExitPanel(new string[]{CONTINUE_POPUP});
    }

    private void PollForImpulsePurchase()
    {
        if(SingletonManager<PurchaseManager>.instance.IsCurrentPurchaseCompleted)
        {
            isWaitingForImpulsePurchase = false;
			this.closing = true;
            purchaseButton.Interactable = true;

            ExitPanel(new string[]{CONTINUE_POPUP});
        }
    }

    private void IncrementTimer()
    {
        timerBar.dimensions = new Vector2((int) Mathf.Min(
            barMaxSize, 
            timerBar.dimensions.x + timeSpeedupPerClick*timeMultiplier), 9);
    }

    private void AccelerateTimeout(F_Button button)
    {
        // Doubles how fast the countdown runs.
        timeMultiplier *= 2;
    }

    protected override void ExitPanel(string[] parameters)
    {
        string s = (parameters != null && parameters.Length > 0) ? parameters[0] : null;

        EventManager evtMgr = EventManager.instance;

        evtMgr.RemoveListener(EventId.TutorialPopupCreated, PauseCounterForTutorial);
        evtMgr.RemoveListener(EventId.ShopEntered, ShopEntered);
        evtMgr.RemoveListener(EventId.ShopExited, ShopExited);
        evtMgr.RemoveListener(EventId.BeginTutorialStep, UnpauseForTutorial);
        F_EventManager.SendEvent(DashFollowCam.CONTINUE_SCREEN_TOGGLE, new ContinueScreenTParamInfo { Value = false });

        if(s == CONTINUE_POPUP)
        {
            DismissGreyOverlay();
            F_EventManager.SendEvent("PlayerContinuedPlaying");

            if(!isPoppingUp)
            {
                GuiManager.ClosePopUp(closePopupParms);
            }
        }
        else if(s == RewardsConstants.RECO && Data.ProcessedRewards.Rewards < 1)
        {
            GuiManager.CloseAllPopups();

            GuiManager.OpenPopUp(
                typeof(PopupGoRewards), 
                PopUpGOManager.Instance==null?true:PopUpGOManager.Instance.IsAtlasLoadingNeeded, 
                RewardsConstants.RECO);
        }
        else
        {
            if(!isPoppingUp)
            {
                GuiManager.ClosePopUp(closePopupParms);
            }
        }
    }

    private void OnPurchaseMade(PurchaseButton button)
    {
        // past this point, no continue is possible.

        Data.InGame.ContinueUsed = true;

        if(Data.InGame.LifeCrystals >= 1)
        {
            Data.InGame.LifeCrystals -= 1;
        }

        isWaitingForImpulsePurchase = true;
        purchaseButton.Interactable = false;
	}

    private void OnPurchaseFailure(PurchaseButton button, PurchaseButton.PurchaseFailureReason reason)
    {
        isWaitingForImpulsePurchase = false;
        purchaseButton.Interactable = true;
    }

    private void ExitYes()
    {
        purchaseButton.Interactable = false;
    }

    private void ExitNo()
    {
        ExitPanel(new string[]{});
    }

    private void PauseCounterForTutorial(EventParamsInfo epi)
    {
        if(!closing && !pausedForShop)
        {
            pausedForTutorial = true;
            isWaitingForImpulsePurchase = true;
        }

        purchaseButton.PauseTimer();
	}

    private void ShopEntered(EventParamsInfo epi)
    {
        pausedForShop = true;

        // Because we're not in the tutorial, we don't want to leave the counter paused, especially if we're not in the middle of
        // a purchase.
        isWaitingForImpulsePurchase = false;
    }

    private void ShopExited(EventParamsInfo epi)
    {
        pausedForShop = false;
        if(pausedForTutorial)
        {
            isWaitingForImpulsePurchase = true;
        }
    }

    private void UnpauseForTutorial(EventParamsInfo epi)
    {
        if(pausedForTutorial && !pausedForShop && !closing)
        {
            purchaseButton.ResumeTimer();
            pausedForTutorial = false;
        }
    }

    private void CancelContinue(F_Button button)
    {
        ExitPanel(new string[]{});
    }

    protected override void OnDestroy()
    {
        if(null != loadedPopup)
        {
            yy.Log("ISPAWNED" + loadedPopup.isSpawned + " --- " + loadedPopup.gameObject);
            if(loadedPopup.isSpawned)
            {
                yy.Log("DESPAWNING");
                SmartPool.Instance.Despawn(loadedPopup.gameObject.transform);
            }

            loadedPopup = null;
        }

        base.OnDestroy();
        EventManager.instance.RemoveListener(EventId.TutorialPopupCreated, PauseCounterForTutorial);
        EventManager.instance.RemoveListener(EventId.ShopEntered, ShopEntered);
        EventManager.instance.RemoveListener(EventId.ShopExited, ShopExited);
        EventManager.instance.RemoveListener(EventId.BeginTutorialStep, UnpauseForTutorial);
    }
}
