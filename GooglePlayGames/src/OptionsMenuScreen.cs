/*
 * Runs the options panel. SetupPanel reads the saved sound and notification settings into their
 * toggles, shows each social service as connected or not, and wires every button. A toggle click
 * writes the opposite of the toggle's current state to saved settings and posts SETTING_CHANGED.
 * Social clicks log in or out and show a result popup after a short delay. Restore purchases and
 * tutorial reset each ask first in a yes/no popup.
 */
using System;
using System.Collections;
using Prime31;
using UnityEngine;

public partial class OptionsMenuScreen : F_Panel, F_EventListener
{
	/// <summary>
	/// Posted with a SettingsEventInfo naming the kind of setting: Sound for music and effects,
	/// Network for notifications.
	/// </summary>
	public const string SETTING_CHANGED = "settingChanged";

	private const String TERMS_OF_SERVICE_URL = "http://links.studio.example/link/redirect/?d=iphone&p=spd&v=1.0.0&a=full&r=game&c=studio&t=eula";
	private const String PRIVACY_POLICY_URL = "http://links.studio.example/link/redirect/?d=iphone&p=spd&v=1.0.0&a=full&r=game&c=studio&t=privacypolicy";

	[SerializeField] private ToggleDecorator soundEffectsButton;
	[SerializeField] private ToggleDecorator musicButton;
	[SerializeField] private ToggleDecorator friendNotificationsButton;

	// Social
	[SerializeField] private F_Button facebookButton;
	[SerializeField] private ToggleDecorator facebookToggleDecorator;
	/// <summary>
	/// These three connection fields hold the state read in SetupButtons. No click handler here
	/// changes them, so a click acts on the state found at the last setup.
	/// </summary>
	private DashEnums.Toggle faceBookConnection;

	[SerializeField] private F_Button gameCenterButton;
	[SerializeField] private ToggleDecorator gameCenterToggleDecorator;
	private DashEnums.Toggle gameCenterConnection;

	[SerializeField] private F_Button googlePlayButton;
	[SerializeField] private ToggleDecorator googlePlayToggleDecorator;
	private DashEnums.Toggle googlePlayConnection;

	[SerializeField] private F_Button restorePurchasesButton;

	[SerializeField] private F_Button termsOfServiceButton;
	[SerializeField] private float termsOfServiceContentLength;
	[SerializeField] private F_Button privacyPolicyButton;
	[SerializeField] private float privacyPolicyContentLength;

	[SerializeField] private F_Button resetTutorialButton;

	//Version Number
	[SerializeField] private tk2dTextMesh textBuildVersion;

	public override void SetupPanel()
	{
		SetupButtons();
	}

	private void SetupButtons()
	{
		// Sound
		musicButton.IsOn = SettingsManager.Instance.savedProps.backgroundMusicEnabled;
		soundEffectsButton.IsOn = SettingsManager.Instance.savedProps.soundEffectsEnabled;
		friendNotificationsButton.IsOn = SettingsManager.Instance.savedProps.friendNotificationsEnabled;

		// Social - Facebook
		SslManager.Instance.PingFailed += PingFailed;

		// Without a Facebook controller the button is disabled and the toggle shows the saved
		// setting. A valid session counts as on, and a stale token is refreshed a frame later
		// instead of being reported valid at once.
		if (FacebookController.Instance == null)
		{
			facebookButton.enabled = false;
			facebookToggleDecorator.Toggle = SettingsManager.Instance.savedProps.facebookConnection;
		}
		else
		{
			if (FacebookController.Instance.IsSessionValid())
			{
				faceBookConnection = DashEnums.Toggle.EnabledOn;

				if (FacebookTokenManager.Instance.HasStaleToken())
				{
					StartCoroutine(DelayedUpdateFacebookToken());
				}
				else
				{
					FacebookController.Instance.FBSessionValid();
				}
			}
			else
			{
				faceBookConnection = DashEnums.Toggle.EnabledOff;
			}

			facebookToggleDecorator.Toggle = faceBookConnection;
		}

		// Game center
		if (GameCenterController.Instance == null)
		{
			gameCenterButton.enabled = false;
			gameCenterToggleDecorator.Toggle = SettingsManager.Instance.savedProps.gameCenterConnection;
		}
		else
		{
			// Game Center counts as connected only if the device has it and the controller is
			// authenticated.
			if (SocialIntegrationManager.Instance.IsGameCenterPresent == true && GameCenterController.Instance.IsAuthenticated() == true)
			{
				gameCenterConnection = DashEnums.Toggle.EnabledOn;
			}
			else
			{
				gameCenterConnection = DashEnums.Toggle.EnabledOff;
			}
			gameCenterToggleDecorator.Toggle = gameCenterConnection;
		}

		// Google Play
		if (GooglePlayController.Instance == null)
		{
			googlePlayButton.enabled = false;
			googlePlayToggleDecorator.Toggle = SettingsManager.Instance.savedProps.googlePlayConnection;
		}
		else
		{
			// Google Play likewise needs the service present and GooglePlayConnection in
			// STATE_CONNECTED.
			if (SocialIntegrationManager.Instance.IsGooglePlayPresent == true && GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
			{
				googlePlayConnection = DashEnums.Toggle.EnabledOn;
			}
			else
			{
				googlePlayConnection = DashEnums.Toggle.EnabledOff;
			}
			googlePlayToggleDecorator.Toggle = googlePlayConnection;
		}


		// Version Number

		textBuildVersion.text = Application.version + " (" + System.DateTime.Now.ToShortDateString() + ")";

		// Events
		AddButtonListeners();
	}

	private void AddButtonListeners()
	{
		// The sound and notification toggles are ToggleDecorators, so their F_Button is looked up
		// on the same object.
		AddButtonClickListener(musicButton.GetComponent<F_Button>(), OnMusicClick);
		AddButtonClickListener(soundEffectsButton.GetComponent<F_Button>(), OnSFXClick);

		AddButtonClickListener(facebookButton, FacebookButtonOnClick);
		AddButtonClickListener(gameCenterButton, GameCenterButtonOnClick);
		AddButtonClickListener(googlePlayButton, GooglePlayButtonOnClick);

		AddButtonClickListener(friendNotificationsButton.GetComponent<F_Button>(), NotificationsButtonOnClick);

		AddButtonClickListener(termsOfServiceButton, TermsOfServiceButtonOnClick);
		AddButtonClickListener(privacyPolicyButton, PrivacyPolicyButtonOnClick);

		AddButtonClickListener(restorePurchasesButton, RestorePurchasesButtonOnClick);
		AddButtonClickListener(resetTutorialButton, ResetTutorialOnClick);
	}

	private void OnMusicClick(F_Button button)
	{
		// The saved value is the opposite of IsOn as read here; a toggle reading on saves music
		// off.
		SettingsManager.Instance.savedProps.backgroundMusicEnabled = !(button.GetComponentInParent<ToggleDecorator>().IsOn);
		EventManager.Instance.PostEvent(SETTING_CHANGED, EventAction.SettingChanged, new SettingsEventInfo(SETTING_CHANGED, SettingsManager.SettingsType.Sound));
	}

	private void OnSFXClick(F_Button button)
	{
		SettingsManager.Instance.savedProps.soundEffectsEnabled = !(button.GetComponentInParent<ToggleDecorator>().IsOn);
		EventManager.Instance.PostEvent(SETTING_CHANGED, EventAction.SettingChanged, new SettingsEventInfo(SETTING_CHANGED, SettingsManager.SettingsType.Sound));
	}

	private void AddButtonClickListener(F_Button button, Action<F_Button> listener)
	{
		button.ClickHandler += listener;
	}

	private void FacebookButtonOnClick(F_Button button)
	{
		if (FacebookController.Instance == null)
		{
			return;
		}

		// Both states call FBReset, but from off only when the Facebook media URL answers a ping,
		// so a tap with no connection does nothing.
		if (faceBookConnection == DashEnums.Toggle.EnabledOn)
		{
			FacebookController.Instance.FBReset();
		}
		else if (faceBookConnection == DashEnums.Toggle.EnabledOff)
		{
			if (PingUtil.Instance.CanPingURL(FacebookStatics.FacebookMediaUrl) == true)
			{
				FacebookController.Instance.FBReset();
			}
		}
	}

	/// <summary>
	/// Hooked to SslManager.PingFailed in setup; with a valid session it refreshes the Facebook
	/// token a frame later.
	/// </summary>
	private void PingFailed()
	{
		if (FacebookController.Instance == null)
		{
			return;
		}

		if (FacebookController.Instance.IsSessionValid())
		{
			StartCoroutine(DelayedUpdateFacebookToken());
		}
	}

	private IEnumerator DelayedUpdateFacebookToken()
	{
		// Does nothing unless both the Facebook controller and the game session manager exist.
		if (FacebookController.Instance != null)
		{
			if (GameSessionManager.Instance != null)
			{
				// Give minimal delay before starting server call
				yield return null;

				GameSessionManager.Instance.UpdateFacebookToken();
			}
		}
	}

	// Deal with Game Center portion of options
	private void GameCenterButtonOnClick(F_Button button)
	{
		if (GameCenterController.Instance == null)
		{
			return;
		}

		PopUp_SimpleOk popup;
		if (gameCenterConnection == DashEnums.Toggle.EnabledOn)
		{
			// Logout is called first. The popup then runs the delay coroutine itself and opens 0.4
			// s after a frame, so the delay runs on even if this panel is deactivated.
			GameCenterController.Instance.Logout();
			popup = ComponentSpawner.Create<PopUp_SimpleOk>();
			popup.SetPopupData(TextMeshPlus.StaticLookupTerm("gameCenterLogOutMessageTitle"), TextMeshPlus.StaticLookupTerm("gameCenterLogOutMessage"), TextMeshPlus.StaticLookupTerm("ok"));
			popup.StartCoroutine(DelayPopupOpen(popup, 0.4f));
		}
		// if we aren't connected, we want to try and connect
		else
		{
			GameCenterController.Instance.Login();
			popup = ComponentSpawner.Create<PopUp_SimpleOk>();

			string popupBodyText;
			// Login is started before the popup is built. The body text depends on whether Game
			// Center is present on the device at all, not on the login's result.
			if (SocialIntegrationManager.Instance.IsGameCenterPresent == false)
			{
				popupBodyText = TextMeshPlus.StaticLookupTerm("gameCenterNotLoggedInMessage");
			}
			else
			{
				popupBodyText = TextMeshPlus.StaticLookupTerm("gameCenterFailureMessage");
			}
			popup.SetPopupData(
				TextMeshPlus.StaticLookupTerm("gameCenterLogInMessageTitle"),
				popupBodyText,
				TextMeshPlus.StaticLookupTerm("ok"));
			popup.StartCoroutine(DelayPopupOpen(popup, 0.4f));
		}
	}

	// Deal with Google Play portion of options
	private void GooglePlayButtonOnClick(F_Button button)
	{
		if (GooglePlayController.Instance == null)
		{
			return;
		}

		PopUp_SimpleOk popup;

		if (googlePlayConnection == DashEnums.Toggle.EnabledOn)
		{
			GooglePlayController.Instance.LogoutGooglePlay();
			popup = ComponentSpawner.Create<PopUp_SimpleOk>();
			popup.SetPopupData(TextMeshPlus.StaticLookupTerm("googlePlayLogOutMessageTitle"), TextMeshPlus.StaticLookupTerm("googlePlayLogOutMessage"), TextMeshPlus.StaticLookupTerm("ok"));
			popup.StartCoroutine(DelayPopupOpen(popup, 0.4f));
		}
		// if we aren't connected, we want to try and connect
		else
		{
			GooglePlayController.Instance.AuthenticateGooglePlay();
			popup = ComponentSpawner.Create<PopUp_SimpleOk>();

			string popupBodyText;
			// As with Game Center, the body text depends on whether Google Play is present, not on
			// how authentication turns out.
			if (SocialIntegrationManager.Instance.IsGooglePlayPresent == false)
			{
				popupBodyText = TextMeshPlus.StaticLookupTerm("googlePlayNotLoggedInMessage");
			}
			else
			{
				popupBodyText = TextMeshPlus.StaticLookupTerm("googlePlayFailureMessage");
			}
			popup.SetPopupData(
				TextMeshPlus.StaticLookupTerm("googlePlayLogOutMessageTitle"),
				popupBodyText,
				TextMeshPlus.StaticLookupTerm("ok"));
			popup.StartCoroutine(DelayPopupOpen(popup, 0.4f));
		}
	}

	private void NotificationsButtonOnClick(F_Button button)
	{
		bool friendNotificationsEnabled = !(button.GetComponentInParent<ToggleDecorator>().IsOn);
		SettingsManager.Instance.savedProps.friendNotificationsEnabled = friendNotificationsEnabled;

		// Turning notifications on registers the device for pushes and turning them off
		// unregisters it. This happens before the change is posted and reported through
		// TalkingDataController.
		if (friendNotificationsEnabled)
		{
			PushNotificationManager.Instance.RegisterDevice();
		}
		else
		{
			PushNotificationManager.Instance.UnregisterDevice();
		}
		EventManager.Instance.PostEvent(SETTING_CHANGED, EventAction.SettingChanged, new SettingsEventInfo(SETTING_CHANGED, SettingsManager.SettingsType.Network));

		TalkingDataController.Instance.PushNotificationEvent(friendNotificationsEnabled);
	}

	private IEnumerator DelayPopupOpen(PopUp_SimpleOk popup, float delay)
	{
		yield return null;
		yield return new WaitForSeconds(delay);
		F_PanelManager.Instance.OpenPopup(popup);
	}

	private void TermsOfServiceButtonOnClick(F_Button button)
	{
		DashCommon.UrlPopUp(TERMS_OF_SERVICE_URL, TERMS_OF_SERVICE_URL);
	}

	private void PrivacyPolicyButtonOnClick(F_Button button)
	{
		DashCommon.UrlPopUp(PRIVACY_POLICY_URL, PRIVACY_POLICY_URL);
	}

	private void RestorePurchasesButtonOnClick(F_Button button)
	{
		PopUp_SimpleYesNo popup = ComponentSpawner.Create<PopUp_SimpleYesNo>();
		popup.StartCoroutine(PromptToRestorePurchases(popup));
	}

	/// <summary>
	/// Runs on the popup's coroutine and waits a frame before filling the popup. Online, it shows
	/// the restoring-purchases loading screen as the prompt opens and restores on yes. Offline, the
	/// same popup shows the no-internet text, and yes does nothing.
	/// </summary>
	private IEnumerator PromptToRestorePurchases(PopUp_SimpleYesNo popup)
	{
		yield return null;

		const string yesButtonText = "restorepurchases";
		if (ConnectionManager.Connected == true)
		{ // we are connected so we give option to restore
			const string titleString = "restorepurchaseMessageTitle";
			const string bodyString = "restorepurchaseMessage";
			// Both prompts share the yes text and lockButtons: true; only the title and body terms
			// differ.
			popup.SetPopupData(yesButtonText, titleString, bodyString, "cancel", lockButtons: true);

			LoadScreenController.Instance.PopupLoadingScreen("restoringPurchases", "", true);
			popup.OnYes += OnRestorePurchasesPopUpYes;
		}
		else
		{ // no connection popup
			const string titleString = "restorepurchasesNoInternetFailureMessageTitle";
			const string bodyString = "restorepurchasesNoInternetFailureMessage";
			popup.SetPopupData(yesButtonText, titleString, bodyString, "cancel", lockButtons: true);
		}

		F_PanelManager.Instance.DelayedOpenPopup(popup);
	}

	// This is where we actually pull all inventory items and see if they are different from the ones we have
	private void OnRestorePurchasesPopUpYes(PopUpAbstract popup)
	{
		// Asks the payment service to restore; this handler is attached only to the online prompt.
		SkynestPayment.Instance.RestorePurchases();
	}

	private void ResetTutorialOnClick(F_Button button)
	{
		PopUp_SimpleYesNo popup = ComponentSpawner.Create<PopUp_SimpleYesNo>();
		const string titleString = "resetTutorialTitle";
		const string bodyString = "resetTutorialBody";
		popup.SetPopupData("resetTutorialOkButton", titleString, bodyString, "cancel", lockButtons: true);

		// On yes, the tutorial's saved prefs and analytics state are reset and the main menu is
		// shown. An ok popup follows, and its body term depends on CameraMask.IsHighEndDevice.
		popup.OnYes += (PopUpAbstract popupAbstract) =>
		{
			DashPlayerPrefs.ResetTutorialPlayerPrefs();
			AnalyticsManager.Instance.ResetTutorial();
			F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.MainMenu);
			F_PanelManager.Instance.OpenPopup<PopUp_SimpleOk>().SetPopupData("l_116",
				"l_"+(CameraMask.IsHighEndDevice() ? "117" : "118"), "l_115");
		};

		F_PanelManager.Instance.DelayedOpenPopup(popup);
	}

	private void RemoveButtonListeners()
	{
		RemoveButtonClickListener(musicButton, OnMusicClick);
		RemoveButtonClickListener(soundEffectsButton, OnSFXClick);

		RemoveButtonClickListener(facebookButton, FacebookButtonOnClick);

		RemoveButtonClickListener(gameCenterButton, GameCenterButtonOnClick);
		RemoveButtonClickListener(googlePlayButton, GooglePlayButtonOnClick);
		RemoveButtonClickListener(friendNotificationsButton, NotificationsButtonOnClick);

		RemoveButtonClickListener(termsOfServiceButton, TermsOfServiceButtonOnClick);
		RemoveButtonClickListener(privacyPolicyButton, PrivacyPolicyButtonOnClick);

		RemoveButtonClickListener(restorePurchasesButton, RestorePurchasesButtonOnClick);
		RemoveButtonClickListener(resetTutorialButton, ResetTutorialOnClick);
	}

	/// <summary>
	/// Sound and notification toggles are passed as ToggleDecorators and resolved to their
	/// F_Button; a null decorator or button is skipped.
	/// </summary>
	private void RemoveButtonClickListener(ToggleDecorator decorator, Action<F_Button> listener)
	{
		if (decorator == null)
		{
			return;
		}

		RemoveButtonClickListener(decorator.GetComponent<F_Button>(), listener);
	}
	private void RemoveButtonClickListener(F_Button button, Action<F_Button> listener)
	{
		if (button == null)
		{
			return;
		}

		button.ClickHandler -= listener;
	}

	/// <summary>
	/// The game session gets a Facebook token only while the connection read at setup is on. That
	/// token is the live one from a valid session, or the stored one when no controller exists.
	/// Otherwise it is null, and an invalid session is logged.
	/// </summary>
	private void FillGameSessionInit()
	{
		// Add the facebook access token to the game session manager
		if (GameSessionManager.Instance != null)
		{
			string gameSessionFacebookToken = null;
			if (faceBookConnection == DashEnums.Toggle.EnabledOn)
			{
				if (FacebookController.Instance != null)
				{
					if (FacebookController.Instance.IsSessionValid())
					{
						gameSessionFacebookToken = FacebookController.Instance.FBAccessToken;
					}
					else
					{
						Debug.LogError("Facebook: Options - Session is not valid");
					}
				}
				else
				{
					gameSessionFacebookToken = FacebookTokenManager.Instance.FacebookToken;
				}
			}

			GameSessionManager.Instance.SetFacebookAccessToken(gameSessionFacebookToken);
		}
	}

	private void FacebookLoginComplete(EventParamsInfo epi)
	{
		// The token goes to the server only when online; the delayed completion runs either way.
		if (ConnectionManager.Connected == true)
		{
			GameSessionManager.Instance.UpdateFacebookToken();
		}

		StartCoroutine(DelayedLoginComplete(epi));
	}
}
