using System;
using System.Collections.Generic;
using System.Globalization;

using SpiderRank;

using UnityEngine;

using FathomUtils;
using FathomUtils.Analytics;

/*
	SummarySocial.
	
	This is the script that allows a user to respond to announcing the following accomplishments:
	
		+ A new Highest ZScore for a given track (user (at least) smashed their previous HZ-whatever the rule is)
		+ A Pinnacle Achievement (high score 2X community average) for a given track (score is (at least) 2X community average for that track)
		+ A Big Win, defined as a score over 100,000 points OR a coin count over 10,000 coins
		+ A Huge Win, defined as a score over 200,000 points OR a coin count over 25,000 coins
		+ A positive Z-Score, a positive ranking on lead boards, or other 'good' news about how the player rated to the community in other discoverable ways	
	In all cases, this alerts the user that an achievement has been made, gives them an opportunity to share the achievement to one of several social networks and provides the player a incentive for doing so (some reward for sharing). There is a balance between the reward for social posting and getting the player back into the game as quickly as possible, so that the schedule opportunities for community competition occur at the best possible time. The idea is that social site sharing does not just promote our franchise to a new audience, but also alerts the community to scheduled competitions (events).
	
	This system is available, but onlyVisible after a run when such an accomplishment has occurred. When activated, the player is given the option to share or not to share to Facebook, Twitter or (if available) via Kamcord. Other social outlets can be added in the future as available, supported and/or needed.
	
*/
public partial class SummarySocial : MonoBehaviour, F_EventListener
{
	// parsing of LABEL REFERENCE
	public const string HANDLE_RATE_US		= "handle_rate_us";
	
	// path to images to display over the background
	private const string SOCIAL_IMAGE_PATH_FORMAT = "Art/{0}";
	
	// Number of races to be completed before prompting the user to rate the app on the App Store
	private static int numRunSinceLastRating = 0;
	/// <summary>
	/// Thresholds for the rate-the-app prompt. numRunSinceLastRating is static, so its count is
	/// shared by every instance and survives scene loads until the app restarts.
	/// </summary>
	private const int MINIMUM_LEVEL_BEFORE_APP_RATING = 2;
	private const int NUM_RUNS_BETWEEN_RATINGS = 3;
	/// <summary>
	/// "N0" gives grouped whole numbers, so 25000 reads "25,000" with the format built in
	/// SetupNumberFormat.
	/// </summary>
	private const string NUMBER_FORMAT = "N0";

	// returns the title / description info on the track  - interesting stats about where this race is on the leader board, e.g.	
	[SerializeField] F_Button twitterButton;
	[SerializeField] TextMeshPlus twitterRewardText;
	[SerializeField] ToggleDecorator twitterSharableToggle;
	[SerializeField] GameObject twitterSharingCircle;
	
	[SerializeField] F_Button everyplayButton;
	[SerializeField] TextMeshPlus everyplayRewardText;
	[SerializeField] ToggleDecorator everyplaySharableToggle;
	
	// Facebook (future support?)
	[SerializeField] F_Button facebookButton;
	[SerializeField] TextMeshPlus facebookRewardText;
	[SerializeField] ToggleDecorator facebookSharableToggle;
	[SerializeField] GameObject facebookSharingCircle;
	
	// screenshot data
	[SerializeField] GameObject screenshotObj;
	[SerializeField] tk2dSpriteFromTexture screenshotSprite;
	[SerializeField] Camera screenshotCamera;
	[SerializeField] RenderTexture screenshotTex;
	
	// social text
	[SerializeField] TextMeshPlus nameText;
	[SerializeField] TextMeshPlus nameTextDropShadow;
	[SerializeField] TextMeshPlus scoreText;
	[SerializeField] TextMeshPlus scoreTextDropShadow;
	[SerializeField] TextMeshPlus levelText;
	[SerializeField] TextMeshPlus levelTextDropShadow;
	
	// delay
	private Texture2D postTex;
	private PopUp_Waiting postWaitingPopup;
	private PopUp_SimpleOk_FacebookDismissable okPopup;
	private bool performingAction = false;
	
	// numbers
	private NumberFormatInfo wholeNumbers;

	// delegate for posting an image along with a message
	public delegate void ImagePostWithMessageDelegate( Texture2D image, string message );

	// for echoing events upstream that we've completed our post
	public delegate void PostDoneDelegate();
	/// <summary>
	/// Only one callback is held. SetPostDoneCallback replaces any earlier one, and PopupDismissed
	/// calls it last.
	/// </summary>
	private PostDoneDelegate postDoneCallback;
	
	/// <summary>
	/// Reset at each Kamcord share so only the first video id of that share is stored.
	/// </summary>
	private bool videoUploaded = false;
	
	// set a delegate to call after the post is all done
	public void SetPostDoneCallback( PostDoneDelegate _callback )
	{
		postDoneCallback = _callback;
	}

	// Use this for initialization
	void Start()
	{
		SetupButtonInfo();
		SetupNumberFormat();
		
		RegisterEvents();
		AddButtonListeners();
	}
	
	void OnDestroy()
	{
		if( F_EventController.instance != null )
			F_EventController.instance.RemoveListener( this );
	}
	
	private void SetupButtonInfo()
	{
		// set up the text for the buttons
		twitterRewardText.text = (string.Format( "{0:+#;-#;0}", PlayerInfo.Get().level.definition.sp_twitterShareAward ));	
		
		// Non-zero awards always carry a sign: 50 reads "+50", -5 reads "-5", and 0 reads "0". The
		// Twitter text above uses the same format.
		facebookRewardText.text = (string.Format( "{0:+#;-#;0}", PlayerInfo.Get().level.definition.sp_facebookShareAward ));	
	}

	private void SetupNumberFormat()
	{
		wholeNumbers = new NumberFormatInfo();
		wholeNumbers.NumberDecimalDigits = 0;
		wholeNumbers.NumberGroupSeparator = ",";
	}
	
	private void RegisterEvents()
	{
		// Both listeners are removed in OnDestroy.
		F_EventController.instance.AddEventListener( LevelController.APP_RATING_PROMPT, this, HandleRateUsPrompt );
		F_EventController.instance.AddEventListener( FacebookController.LOGGED_IN, this, HandleOnLoggedIntoFacebook );
	}
	
	private void AddButtonListeners()
	{
		AddButtonClickListener( twitterButton,		TwitterButtonOnClick );
		AddButtonClickListener( everyplayButton,	EveryplayButtonOnClick );
		AddButtonClickListener( facebookButton,		FacebookButtonOnClick );

	}
	
	private void AddButtonClickListener( F_Button button, Action<F_Button> listener )
	{
		button.Clicked += listener;
		button.PointerEnter += ButtonHighlightHandler;
		button.PointerExit += ButtonHighlightHandler;
		button.PointerUp += ButtonHighlightHandler;
		button.PointerDown += ButtonHighlightHandler;
	}
	
	void HandleRateUsPrompt( EventParamsInfo epi )
	{
		StartCoroutine( CoShowRateUsPopup() );
	}
	
	private void SetFacebookButtonActive()
	{
		// Only shows the share-disabled popup; no button state changes here.
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.FBShareDisabled" ) );
	}
	
	void FacebookLoginComplete( EventParamsInfo epi )
	{
		// The Facebook button is usable only while logged in, and the popup reports success or the
		// disabled state to match.
		facebookButton.enabled = FacebookController.Get().LoggedIn;
		if( FacebookController.Get().LoggedIn )
			StartCoroutine( CoShowPostFailedPopup( "Label.Text.PostSucceeded", false, false, false ) );
		else
			StartCoroutine( CoShowPostFailedPopup( "Label.Text.FBShareDisabled" ) );
	}

	/*
	___________       _ _   _            
	|_   _| ___ \     (_) | | |           
	  | | | |_/ /_   _ _| |_| |_ ___ _ __ 
	  | | | ___ \ | | | | __| __/ _ \ '__|
	  | | | |_/ / |_| | | |_| ||  __/ |   
	  \_/ \____/ \__,_|_|\__|\__\___|_|                                    
	*/
	private void TwitterButtonOnClick( F_Button button )
	{
		// lock all buttons - only one button might be pressed
		facebookButton.enabled = false;
		// Unlocked again in PopupDismissed, or per network by the ping-succeeded handlers.
		twitterButton.enabled = false;
		everyplayButton.enabled = false;
		
		// create the screenshot
		screenshotObj.SetActive( true );
		
		string shareText = "";
		if( CrossPromoController.instance.isTwitterPromoAlreadyShared() )
		{
			shareText = CrossPromoController.instance.getPromotedAppShareText();
			// Once the promo has been shared, the promoted app image replaces the screenshot. The
			// sprite scale is half the image width, so 512 px gives 256 on every axis, and the
			// render texture takes the image's full size.
			screenshotSprite.aspectRatio = 1;
			double scale = CrossPromoController.instance.getPromotedAppImage().width * 0.5;
			screenshotSprite.pixelPerfectPointSampling = true;
			screenshotSprite.texture = CrossPromoController.instance.getPromotedAppImage();
			screenshotSprite.gameObject.transform.localScale = new Vector3((float)scale, (float)scale, (float)scale );
			screenshotTex.width = CrossPromoController.instance.getPromotedAppImage().width;
			screenshotTex.height = CrossPromoController.instance.getPromotedAppImage().height;
		}
		else
		{
			// Placeholders: _replace1_ is the username, _replace2_ the final score and _replace3_
			// the challenge title.
			shareText = Localizer.instance.Translate( "Label.Text.TwitterShareText" );
			shareText = Localizer.instance.string_replace (shareText, "_replace1_", PlayerInfo.Get ().username);
			shareText = Localizer.instance.string_replace (shareText, 	 "_replace2_", ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString());
			shareText = Localizer.instance.string_replace (shareText,  "_replace3_", TopGameClientController.instance.GetChallengeTitle());
		}
		// The Twitter post also goes through CoFacebookShare; only the send callback differs from
		// the Facebook path.
		StartCoroutine( CoFacebookShare( shareText, SendPostToTwitterWithNoScreenshotConfirm ) );
	}
	
	/*
	______                _           _       
	|  ___|              | |         | |      
	| |____   _____ _ __ _   _ _ __ | | __ _ _   _ 
	|  __\ \ / / _ \ '__| | | | '_ \| |/ _` | | | |
	| |___\ V /  __/ |  | |_| | |_) | | (_| | |_| |
	\____/ \_/ \___|_|   \__, | .__/|_|\__,_|\__, |
							__/ | |                    __/ |
						   |___/|_|                   |___/                               
	*/
	
	private void EveryplayButtonOnClick( F_Button button )
	{
		// lock all buttons - only one button might be pressed
		facebookButton.enabled = false;
		twitterButton.enabled = false;
		everyplayButton.enabled = false;
		
		// Cleared so KamcordVideoStartedUpload stores the first video id of this share.
		videoUploaded = false;
	
		System.Collections.Generic.Dictionary<string, object> kamcordMetadata = new System.Collections.Generic.Dictionary<string,object>();
		Kamcord.ShowWithMetadata(kamcordMetadata);
		// The current event's id is set to an empty string until an upload reports a video id.
		EventController.instance.SetEventID( EventController.instance.GetCurrentEventName(), "" );
		Kamcord.SetVideoOverlayLogo(CrossPromoController.instance.getPromotedAppImage(), 0.5f, 0.5f);
	}
	
	private void KamcordWindowDisappeared()
	{
		OnWindowDismissed();
	}
	
	private void KamcordVideoStartedUpload( string videoID, string URL )
	{
		Debug.Log("Kamcord Video ID: " + videoID + " \n and url " + URL);
		// Null or empty ids are ignored. After the first id is stored, later ones in the same
		// share are dropped.
		if ( (false == string.IsNullOrEmpty(videoID)) )
		{
			if (false == videoUploaded)
			{
				EventController.instance.SetEventID( EventController.instance.GetCurrentEventName(), videoID );
				
				videoUploaded = true;
			}
		}
	}
	
	/*
	______           _                   _    
	|  ___|         | |                 | |   
	| |_ __ _  ___ ___| |__   ___   ___ | | __
	|  _/ _` |/ __/ _ \ '_ \ / _ \ / _ \| |/ /
	| || (_| | (_| (_) | |_) | (_) | (_) |   < 
	\_| \__,_|\___\___/|_.__/ \___/ \___/|_|\_\
	                                           
	*/
	private void FacebookButtonOnClick( F_Button button )
	{
		// lock all buttons - only one button might be pressed
		facebookButton.enabled = false;
		twitterButton.enabled = false;
		everyplayButton.enabled = false;
		
		// create the screenshot
		screenshotObj.SetActive( true );
		
		string shareText = "";
		// Same flow as Twitter but keyed on the Facebook promo flag; the localized text key is
		// shared with Twitter.
		if( CrossPromoController.instance.isFacebookPromoAlreadyShared() )
		{
			shareText = CrossPromoController.instance.getPromotedAppShareText();
			screenshotSprite.aspectRatio = 1;
			double scale = CrossPromoController.instance.getPromotedAppImage().width * 0.5;
			screenshotSprite.pixelPerfectPointSampling = true;
			screenshotSprite.texture = CrossPromoController.instance.getPromotedAppImage();
			screenshotSprite.gameObject.transform.localScale = new Vector3((float)scale, (float)scale, (float)scale );
			screenshotTex.width = CrossPromoController.instance.getPromotedAppImage().width;
			screenshotTex.height = CrossPromoController.instance.getPromotedAppImage().height;
		}
		else
		{
			shareText = Localizer.instance.Translate( "Label.Text.TwitterShareText" );
			shareText = Localizer.instance.string_replace (shareText, "_replace1_", PlayerInfo.Get ().username);
			shareText = Localizer.instance.string_replace (shareText, 	 "_replace2_", ScoreGameLogic.instance.GetScore( ScoreGameLogic.ScoreValues.SCORE_COMPLETE ).ToString());
			shareText = Localizer.instance.string_replace (shareText,  "_replace3_", TopGameClientController.instance.GetChallengeTitle() );
		}
		StartCoroutine( CoFacebookShare( shareText, SendPostToFacebookWithNoScreenshotConfirm ) );
	}
	
	/*
	 _____      _          _____                        __          ______ _____ _   _ _____ ___________ _____ _      ___________ 
	/  __ \    | |        |  __ \                      / _|         | ___ \  _  | \ | |  ___|  ___| ___ \  ___| |    /  ___|  _  \
	| /  \/ ___| | ___  __| |  \/ ___  _ __   ___  ___| |_ ___ _ __ | |_/ / | | |  \| | |__ | |_  | |_/ / |__ | |    \ `--.| |_| |
	| |    / _ \ |/ _ \/ _` | __ / _ \| '_ \ / _ \/ _ \  _/ _ \ '__||  __/| | | | . ` |  __||  _| | ___ \  __|| |     `--. \  __/ 
	| \__/\ (_) | |  __/ (_| | |_\ (_) | | | |  __/  __/ ||  __/ |   | |   | |/ /| |\  | |___| |   | |_/ / |___| |____/\__/ / |    
	 \____/\___/|_|\___|\__,_|\____/\___/|_| |_|\___/\___|_| \___|_|   \_|   |___/ \_| \_\____/\_|   \____/\____/\___(_)___|_|    
                                                                                                                             	
                                                                                                                             	
	*/	

	
	private void FBPostPingSucceeded()
	{
		// A Facebook ping success unlocks only the Facebook button.
		facebookButton.enabled = true;
	}
	
	private void TWPostPingSucceeded()
	{
		// A Twitter ping success also unlocks the Kamcord button.
		twitterButton.enabled = true;
		everyplayButton.enabled = true;
	}
	
	void FBLoginComplete( EventParamsInfo epi )
	{
		facebookButton.enabled = FacebookController.Get().LoggedIn;
	}
	
	void PostSucceeded( EventParamsInfo epi )
	{
		// close the waiting popup
		StartCoroutine( CoShowPostSucceededPopup() );
	}
	
	void TwitterPostSucceeded( EventParamsInfo epi )
	{
		// user awarded	
		int num_coins_reward = 0;
		num_coins_reward = PlayerInfo.Get().level.definition.sp_twitterShareAward;
		// The promo award replaces the standard award rather than adding to it. Nothing is shown
		// for zero or a negative value.
		if( CrossPromoController.instance.isTwitterPromoAlreadyShared()) num_coins_reward = PlayerInfo.Get().level.definition.sp_twitterPromoShareAward;
		
		// award the user
		if( num_coins_reward > 0 )
			UICoinController.instance.DisplayCoinsAwarded(num_coins_reward);
		
		StartCoroutine( CoShowPostSucceededPopup() );
	}
	
	void FBPostFailed( EventParamsInfo epi )
	{
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.PostFailed" ) );	
	}
	
	void TWPostFailed( EventParamsInfo epi )
	{
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.PostFailed" ) );	
	}
	
	void PostFailed( EventParamsInfo epi )
	{
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.PostFailed" ) );	
	}
	
	void FBPostPingFailed()
	{	
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.FBShareDisabled" ) );	
	}
	
	void TWPostPingFailed()
	{
		StartCoroutine( CoShowPostFailedPopup( "Label.Text.TWShareDisabled" ) );	
	}
	
	void HandleOnLoggedIntoFacebook( EventParamsInfo epi )
	{
		// When a share was waiting on login, that waiting popup is closed before the result popup
		// opens. Otherwise a popup opens with different flags.
		facebookButton.enabled = FacebookController.Get().LoggedIn;
		
		// if a share is in the way, re-activate it
		if( FacebookController.Get().LoggedIn )
		{
			if( postWaitingPopup != null )
			{
				postWaitingPopup.StartClose();
				StartCoroutine( CoShowPostSucceededPopup( "Label.Text.FBShared", "Label.Text.PostSucceeded", "Label.Land.Okay", OnPostConfirmPopupDismissed ) );
			}
			else
			{
				StartCoroutine( CoShowPostFailedPopup( "Label.Text.PostSucceeded", true, false ) );
			}
		}
		else
		{
			if( postWaitingPopup != null )
			{
				postWaitingPopup.StartClose();
				StartCoroutine( CoShowPostFailedPopup( "Label.Text.FBShareDisabled" ) );
			}
			else
			{
				StartCoroutine( CoShowPostFailedPopup( "Label.Text.FBShareDisabled", true, false ) );
			}
		}
	}
	
	private void PopupDismissed( EventParamsInfo epi )
	{
		// disable the screenshot
		screenshotObj.SetActive( false );
		
		// enable the buttons
				
		if( everyplayButton != null )
			everyplayButton.enabled = true;
		
		if( twitterButton != null )
			twitterButton.enabled = true;
		
		// Facebook unlocks only when logged in, while the other two always unlock. Each button is
		// null-checked first.
		if( facebookButton != null )
			facebookButton.enabled = FacebookController.Get().LoggedIn;
		
		
		// Cleared before the callback, so the callback sees the screen ready for another action.
		performingAction = false;

		// if a callback is defined, launch it...
		if( postDoneCallback != null )
			postDoneCallback();
	}
}
