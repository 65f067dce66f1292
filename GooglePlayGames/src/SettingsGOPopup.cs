using System;
using UnityEngine;

public class SettingsGOPopup : PopUpGOAbstract, F_EventListener
{
    public const string SETTING_CHANGED = "settingChanged";
    public const string ICON_MUSIC_ON = "icon_music_on";
    public const string ICON_MUSIC_OFF = "icon_music_off";
    public const string ICON_SFX_ON = "icon_sound_on";
    public const string ICON_SFX_OFF = "icon_sound_off";

    private const string TERMS_OF_SERVICE_URL = "http://links.example/redirect/?t=eula";
    private const string PRIVACY_POLICY_URL = "http://links.example/redirect/?t=privacypolicy";


    [SerializeField]
    private tk2dSprite iconSFX;         // speaker
    [SerializeField]
    private tk2dSprite iconMusic;       // note
    [SerializeField]
    private F_Button SFXButton;
    [SerializeField]
    private ToggleDecorator soundEffectsButtonDecorator;
    [SerializeField]
    private ToggleDecorator musicButtonDecorator;

    [SerializeField]
    private F_Button musicButton;
    [SerializeField]
    private F_Button friendNotificationButton;  //only for iOS
    [SerializeField]
    private ToggleDecorator friendNotificationsDecorator;   //only for iOS
    [SerializeField]
    private F_Button infoButton;

    [SerializeField]
    private F_Button facebookButton;
    [SerializeField]
    private ToggleDecorator facebookToggleDecorator;
    private DashEnums.Toggle faceBookConnection = DashEnums.Toggle.Off;

    [SerializeField]
    private F_Button googlePlayButton;
    [SerializeField]
    private ToggleDecorator googlePlayToggleDecorator;
    private DashEnums.Toggle googlePlayConnection = DashEnums.Toggle.Off;

    [SerializeField]
    private F_Button restorePurchasesButton;
    [SerializeField]
    private F_Button redeemCodeButton;
    [SerializeField]
    private F_Button resetTutorialButton;

    [SerializeField]
    private F_Button followButton;
    [SerializeField]
    private ButtonStateDecorator followUsDecorator;
    [SerializeField]
    private F_Button rateButton;

    private bool twitterFollowingInProgress = false;
    private bool performingAction = false;

    // For PopUpGOAbstract to initialize the popup.
    public override void CreatePopUpWindow(params object[] parameters)
    {
        base.CreatePopUpWindow(parameters);
        SetupButtons();

        // The toggles and icons show the saved settings, and follow them as they change; each
        // change is saved at once.
        ShowSoundSettings();
        EventManager.Instance.AddListener(SETTING_CHANGED, delegate(EventParamsInfo epi)
        {
            ShowSoundSettings();
            PersistentDataManager.SaveSettings();
        });

        faceBookConnection = FacebookManager.Instance.User != null ? DashEnums.Toggle.On : DashEnums.Toggle.Off;
        facebookToggleDecorator.Toggle = faceBookConnection;
        googlePlayConnection = PersistentDataManager.settings.googlePlayConnection;
        googlePlayToggleDecorator.Toggle = googlePlayConnection;
        followUsDecorator.SetState(PlayerInfo.Instance.PlayerTwitter ? BaseDecorator.DecoratorStateNames.SELECTED : BaseDecorator.DecoratorStateNames.STANDARD);

        EventManager.Instance.AddListener(FacebookManager.LOGIN_COMPLETE, OnFacebookLoginComplete);
        EventManager.Instance.AddListener(FacebookManager.LOGGED_OUT, OnFacebookLogout);
        EventManager.Instance.AddListener(Twitter.FOLLOWED, FollowingSuccessCallbackEvent);
        EventManager.Instance.AddListener(Twitter.UNFOLLOWED, UnFollowingSuccessCallbackEvent);
        EventManager.Instance.AddListener(Twitter.FOLLOWING_FAILED, FollowingFailedCallbackEvent);
        EventManager.Instance.AddListener(Twitter.FOLLOWING_CHANGED, OnFollowingChanged);
    }

    private void ShowSoundSettings()
    {
        soundEffectsButtonDecorator.IsOn = !Main.IsSFXMute;
        musicButtonDecorator.IsOn = !Main.IsMusicMute;
        friendNotificationsDecorator.SetState(Util.GetButtonStateNameForToggle(Main.UseFriendNotifications));
        iconSFX.SetSprite(Main.IsSFXMute ? ICON_SFX_OFF : ICON_SFX_ON);
        iconMusic.SetSprite(Main.IsMusicMute ? ICON_MUSIC_OFF : ICON_MUSIC_ON);
    }

    private void SetupButtons()
    {
        AddButtonListeners();

#if UNITY_ANDROID
        friendNotificationButton.gameObject.SetActive(false);
#endif

		if(Main.IsOEM)
		{
			facebookButton.interactive = false;
			followButton.interactive = false;
		}
    }

    private void AddButtonListeners()
    {
#if UNITY_ANDROID
        AddButtonClickListener(musicButton, new Action<F_Button>(OnMusicClick));
#elif UNITY_IPHONE
        AddButtonClickListener(musicButton, new Action<F_Button>(OnMusicClick));
        AddButtonClickListener(friendNotificationButton, new Action<F_Button>(NotificationsButtonOnClick));
#endif
        AddButtonClickListener(SFXButton, new Action<F_Button>(OnSFXClick));
        AddButtonClickListener(infoButton, new Action<F_Button>(OnInfoClicked));
        AddButtonClickListener(facebookButton, new Action<F_Button>(FacebookButtonOnClick));
        AddButtonClickListener(googlePlayButton, new Action<F_Button>(GooglePlayButtonOnClick));
        AddButtonClickListener(restorePurchasesButton, new Action<F_Button>(RestorePurchasesButtonOnClick));
        AddButtonClickListener(resetTutorialButton, new Action<F_Button>(ResetTutorialOnClick));
        AddButtonClickListener(redeemCodeButton, new Action<F_Button>(OnRedeemCodeClick));

        AddButtonClickListener(followButton, new Action<F_Button>(OnFollowClick));
        AddButtonClickListener(rateButton, new Action<F_Button>(OnRateUsClick));
    }

    private void OnMusicClick(F_Button button)
    {
        Main.IsMusicMute = !Main.IsMusicMute;
        EventManager.Instance.PostEvent(SETTING_CHANGED);
    }

    private void OnSFXClick(F_Button button)
    {
        Main.IsSFXMute = !Main.IsSFXMute;
        EventManager.Instance.PostEvent(SETTING_CHANGED);
    }

    private void AddButtonClickListener(F_Button button, Action<F_Button> listener)
    {
        // this is still a little FRAGILE
        F_ButtonAdapter adapter = button.GetComponentInChildren<F_ButtonAdapter>();
        adapter.OnClick(listener);
    }

    protected override void ExitPanel(string[] parameters)
    {
        RemoveButtonListeners();

        base.ExitPanel(parameters);
        EventManager.Instance.RemoveHandler(this);
        if (AnalyticsManager.Instance != null)
        {
            AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_Settings_To_Lobby);
        }
        TutorialManager.SessionTutorials.displayedSettingsTutorial = true;
    }

    private void FacebookButtonOnClick(F_Button button)
    {

		if(Debug.isDebugBuild)
		{
			PingSucceeded();
			return;
		}

#if UNITY_ANDROID || UNITY_IPHONE
             if (!performingAction)
            {
                performingAction = true;

            GameObject dlg = Instantiate(Resources.Load("UI/PopUp_Waiting", typeof(GameObject))) as GameObject;
                PopUp_Waiting waiting = dlg.GetComponent<PopUp_Waiting>();

                if (IAP_Billing_Android.Instance.pingComplete)
                {
                    PingSucceeded();
                }
                else
                {
#if !UNITY_EDITOR
                    if (UWS.PlayerAccountManager.Instance.CheckIfLoggedIn(false))
                    {
                        IAP_Billing_Android.Instance.PingGoogle(PingSucceeded, PingFailed, waiting);
                    } else {
                        PingFailed();
                    }
#endif
                }
            }
#endif
    }

    void PingSucceeded()
    {
        UWS.PlayerAccountManager.CheckFacebook(this);
        performingAction = false;
    }

    void PingFailed()
    {
        performingAction = false;
    }

    private void GooglePlayButtonOnClick(F_Button button)
    {

		if(Debug.isDebugBuild)
		{
			PingSucceeded();
			return;
		}

#if UNITY_ANDROID || UNITY_IPHONE
        if (!performingAction)
        {
            performingAction = true;
            GameObject dlg = Instantiate(Resources.Load("UI/PopUp_Waiting", typeof(GameObject))) as GameObject;
                PopUp_Waiting waiting = dlg.GetComponent<PopUp_Waiting>();

                if (IAP_Billing_Android.Instance.pingComplete)
                {
                    PingSucceeded();
                }
                else
                {
#if !UNITY_EDITOR
                    if (UWS.PlayerAccountManager.Instance.CheckIfLoggedIn(false))
                    {
                        IAP_Billing_Android.Instance.PingGoogle(PingSucceeded, PingFailed, waiting);
                    }
                    else {
                        PingFailed();
                    }
#endif
            }
        }
#endif
    }

    private void NotificationsButtonOnClick(F_Button button)
    {
        EventManager.Instance.PostEvent(SETTING_CHANGED);
    }

    private void TermsOfServiceButtonOnClick(F_Button button)
    {
        Application.OpenURL(TERMS_OF_SERVICE_URL);
    }

    private void PrivacyPolicyButtonOnClick(F_Button button)
    {
        Application.OpenURL(PRIVACY_POLICY_URL);
    }

    private void RestorePurchasesButtonOnClick(F_Button button)
    {

#if UNITY_ANDROID || UNITY_IPHONE
            if (!performingAction)
        {
            performingAction = true;

            GameObject dlg = Instantiate(Resources.Load("UI/PopUp_Waiting", typeof(GameObject))) as GameObject;
                PopUp_Waiting waiting = dlg.GetComponent<PopUp_Waiting>();

                if (IAP_Billing_Android.Instance.pingComplete)
                {
                    RestorePingSucceeded();
                }
                else
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                if (UWS.PlayerAccountManager.Instance.CheckIfLoggedIn(false))
                {
                    IAP_Billing_Android.Instance.PingGoogle(RestorePingSucceeded, RestorePingFailed, waiting);
                }
                else {
                    RestorePingFailed();
                }
#else
                    RestorePingSucceeded();
#endif
                }
            }
#endif
    }

    void RestorePingSucceeded()
    {
        IAPManager.Instance.RestoreMissingPurchases();
        performingAction = false;
    }

    void RestorePingFailed()
    {
        performingAction = false;
    }

    private void ResetTutorialOnClick(F_Button button)
    {
        // Reset all tutorials, but not the first
        TutorialManager.PersistedTutorials.SetSkippedAllTutorials(false);
        // Reset all tutorials, including the first.
        TutorialManager.PersistedTutorials.displayedLobbyTutorial = false;
        TutorialManager.PersistedTutorials.displayedRaceTutorial = false;
        TutorialManager.PersistedTutorials.displayedUpgradeTutorial = false;
        TutorialManager.PersistedTutorials.displayedBoosterTutorial = false;
        TutorialManager.PersistedTutorials.displayedCharacterTutorial = false;
        TutorialManager.PersistedTutorials.displayedGliderTutorial = false;
        TutorialManager.PersistedTutorials.displayedTrickTutorial = false;
        TutorialManager.PersistedTutorials.displayedArenaTutorial = false;
        TutorialManager.PersistedTutorials.displayedMagnetTutorial = false;
        TutorialManager.PersistedTutorials.displayedShopCurrencyTutorial = false;
        TutorialManager.PersistedTutorials.displayedMysteryBoxTutorial = false;

        TutorialManager.InitializeTutorialsFromState();
    }

    private void OnRedeemCodeClick(F_Button button)
    {
        CodeRedemptionPopup.Show();
    }

    private void OnFollowClick(F_Button button)
    {
#if UNITY_ANDROID || UNITY_IPHONE
        if (!twitterFollowingInProgress)
        {
            twitterFollowingInProgress = true;
            GameObject dlg = Instantiate(Resources.Load("UI/PopUp_Waiting", typeof(GameObject))) as GameObject;
            PopUp_Waiting waiting = dlg.GetComponent<PopUp_Waiting>();
            ServerPinger.TryPingAndVisitIfSuccessful(FollowPingSucceeded, waiting);
        }
#endif
    }

    private void FollowPingSucceeded()
    {
        twitterFollowingInProgress = false;
        if(PlayerInfo.Instance.PlayerTwitter)
        {
            PlayerInfo.Instance.SetTwitter(false);
            followUsDecorator.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
        }
        else
        {
            PlayerInfo.Instance.SetTwitter(true);
            followUsDecorator.SetState(BaseDecorator.DecoratorStateNames.SELECTED);
        }
        UWS_player.PUT(UWS_Control.Instance.playerData, this);
        if (AnalyticsManager.Instance != null)
        {
            AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_Settings_To_Lobby);
        }
    }

    private void OnRateUsClick(F_Button button)
    {
        Application.OpenURL("http://www.game.example");
        PlayerInfo.Instance.SetRateThisGame(true);
        UWS_player.PUT(UWS_Control.Instance.playerData, null);
        if (AnalyticsManager.Instance != null)
        {
            AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_Settings_To_Lobby);
        }
    }

    private void OnInfoClicked(F_Button button)
    {
        VersionUtil.Instance.UpdateVersionInfo();
        GameObject dlg = Instantiate(Resources.Load("UI/PopUp_Information", typeof(GameObject))) as GameObject;
        if (ReSkinTools.IsReSkin)
        {
            dlg.GetComponent<PopUp_Information>().SetString(LocalizableTextMeshPlus.ResolveTerm("term_support_email"), VersionUtil.Instance.GetVersion(), (string)ReSkinTools.ReSkin.StoryChallenge[0]);
        }
        else
        {
            dlg.GetComponent<PopUp_Information>().SetString(LocalizableTextMeshPlus.ResolveTerm("term_support_email"), VersionUtil.Instance.GetVersion());
        }
    }

    private void RemoveButtonListeners()
    {
#if UNITY_ANDROID
        RemoveButtonClickListener(musicButton, new Action<F_Button>(OnMusicClick));
#elif UNITY_IPHONE
    RemoveButtonClickListener(musicButton, new Action<F_Button>(OnMusicClick));
    RemoveButtonClickListener(friendNotificationButton, new Action<F_Button>(NotificationsButtonOnClick));
#endif
        RemoveButtonClickListener(SFXButton, new Action<F_Button>(OnSFXClick));
        RemoveButtonClickListener(facebookButton, new Action<F_Button>(FacebookButtonOnClick));
        RemoveButtonClickListener(googlePlayButton, new Action<F_Button>(GooglePlayButtonOnClick));
    }

    private void RemoveButtonClickListener(ToggleDecorator decorator, Action<F_Button> listener)
    {
        F_ButtonAdapter adapter;
        if (ReferenceEquals(null, decorator))
        {
            return;
        }
        adapter = decorator.GetComponent<F_ButtonAdapter>();
        if (!ReferenceEquals(null, adapter))
        {
            adapter.OnClick(null);
        }
    }

    private void RemoveButtonClickListener(F_Button button, Action<F_Button> listener)
    {
        // this is still a little FRAGILE
        F_ButtonAdapter adapter = button.GetComponentInChildren<F_ButtonAdapter>();
        adapter.OnClick(null);
    }

    private void FillGameSessionInit()
    {
        GameSession.Instance.GameConfiguration.UnlockedRace = true;
        GameSession.Instance.GameConfiguration.RaceType = GameConstants.RaceType.Single;
        GameSession.Instance.GameConfiguration.RaceId = int.Parse(RaceInit.TutorialRace);
        GameSession.Instance.GameConfiguration.SelectedRider = null;
        GameSession.Instance.GameConfiguration.DisableGliderForRace = true;
    }

    private void OnFacebookLoginComplete(EventParamsInfo epi)
    {
        faceBookConnection = DashEnums.Toggle.On;
        facebookToggleDecorator.Toggle = faceBookConnection;
    }

    private void OnFacebookLogout(EventParamsInfo epi)
    {
        faceBookConnection = DashEnums.Toggle.Off;
    }

    private void FollowingSuccessCallbackEvent(EventParamsInfo epi)
    {
        EventManager.Instance.RemoveHandler(this);
        PlayerInfo.Instance.SetTwitter(true);
        UWS_player.PUT(UWS_Control.Instance.playerData, null);
    }

    private void UnFollowingSuccessCallbackEvent(EventParamsInfo epi)
    {
        EventManager.Instance.RemoveHandler(this);
        PlayerInfo.Instance.SetTwitter(false);
        UWS_player.PUT(UWS_Control.Instance.playerData, null);
    }

    private void FollowingFailedCallbackEvent(EventParamsInfo epi)
    {
        EventManager.Instance.RemoveHandler(this);
    }

    private void OnFollowingChanged(EventParamsInfo epi)
    {
        EventManager.Instance.RemoveHandler(this);
        if (epi["title"].ToString() == "Success")
        {
            if (epi["message"].ToString().Contains("removed"))
            {
                followUsDecorator.SetState(BaseDecorator.DecoratorStateNames.STANDARD);
            }
            else
            {
                followUsDecorator.SetState(BaseDecorator.DecoratorStateNames.SELECTED);
            }
        }
    }

    private void OnPushNotificationsRegistered(EventParamsInfo epi)
    {
        friendNotificationsDecorator.SetState(Util.GetButtonStateNameForToggle(Main.UseFriendNotifications));
        UWS_Control.Instance.SavePlayerData();
        UWS_player.PUT(UWS_Control.Instance.playerData, null);
    }
}
