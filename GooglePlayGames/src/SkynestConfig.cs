using UnityEngine;
using Pathfinding.Serialization.JsonFx;
using System;

public class SkynestConfig : SingletonManager<SkynestConfig>, ILoadable
{
	public enum AndroidProvider{GooglePlay,Amazon}
	public const float SKYNEST_LOGIN_TIMEOUT = 15; //seconds
	
	[SerializeField] private SkynestManager skynestManager;
	[SerializeField] private string SkynestClientID;
	[SerializeField] private string SkynestClientSecret;
	
	private AndroidProvider androidProvider;
	private string distroChannel;
	
	private bool loggedin;
	
	private bool loginFinished = false;
	
	private const string DISTRO_APPLE = "apple";
	private const string DISTRO_AMAZON = "amazon";
	private const string DISTRO_GOOGLEPLAY = "googleplay";
	
	[SerializeField] private SkynestAdPlacement[] AdPlacements = new SkynestAdPlacement[0];
	
	public const string VIDEO_AD_STATE_CHANGED = "video_ad_state_changed";
	
	//this is for the loader when loading other scenes
	private LoadResponse loadResponse = new LoadResponse(); 
	
	
	//VideoAdReady is TRUE if we have a video to show, regardless of whether Skynest logs in or not.
	private bool videoAdReady = false;
	//On Editor, for debugging
	[SerializeField] private bool editorVideoAdReadyOverride;
	
	//This functionality is to queue up callbacks when a user taps the video button
	//Callback will execute when login has completed and a video ad and reward are ready.
	private Action videoAddSuccess = null;
	//Callback will execute if the login fails. So, if SkynestLogin has a failure.
	private Action videoAddFailure = null;
	
	void Start ()
	{
		BaseUtils.GA.SetCustomDimension01(BaseUtils.UserData.CurrentActivationState);
		
		#if UNITY_ANDROID
			if(Application.platform == RuntimePlatform.Android)
			{
				//do not allow login if Activation state is not SelfActivatingUser
				if(BaseUtils.UserData.CurrentActivationState != BaseUtils.UserData.ActivationState.SelfActivatingUser)
					return;
			
				//Amazon App Store apk listing will report their channel as Amazon
				if(Application.bundleIdentifier == "com.amazon.dragontamer")
				{ 
					androidProvider = AndroidProvider.Amazon;
					distroChannel = DISTRO_AMAZON;
				}
				else //assume for everything else it's Google Play
				{
					Debug.LogWarning("NOT AMAZON... SET TO GOOGLE PLAY:");
					androidProvider = AndroidProvider.GooglePlay;
					distroChannel = DISTRO_GOOGLEPLAY;
				}
				PerformSkynestLogin();
			}
			else
		#elif UNITY_IPHONE
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				//do not allow login if Activation state is not SelfActivatingUser
				if(BaseUtils.UserData.CurrentActivationState != BaseUtils.UserData.ActivationState.SelfActivatingUser)
					return;
				
				androidProvider = AndroidProvider.GooglePlay;
				distroChannel = DISTRO_APPLE;
				PerformSkynestLogin();
			}
			else
		#endif
		{
			Debug.LogWarning("RUNNING IN THE EDITOR: NO SKYNEST LOGIN REQUIRED");
			loggedin = true;		
			loginFinished = true;
		}
		
		SetAds();
		SetLoadResponse(true, true, loggedin ? "SkynestConfig: no login required" : "SkynestConfig: not logged in");
	}
	
	public void SetVideoAdCallbacks(Action successCallback, Action failureCallback)
	{
		if(videoAdReady) //this is passed in from RewardContainer
		{
			successCallback();
		}
		else if(!loginFinished) //After Login completes, we can check for videoAdReady
		{
			videoAddSuccess = successCallback;
			videoAddFailure = failureCallback;
		}
		else
			failureCallback();
	}
	
	public void ClearVideoAdCallbacks()
	{
		videoAddSuccess = null;
		videoAddFailure = null;
	}
	
	private void PerformSkynestLogin()
	{
		//if we have not passed in our SkynestManager object, bail on login
		if(skynestManager == null)
			return;
		
		//login to Skynest
		
		SkynestIdentity.Init();
				
		SkynestIdentity.LoginSuccess += onLoginSuccess;
		SkynestIdentity.LoginError += onLoginError;

		if(!SkynestIdentity.Instance.IsLoggedIn())
		{
			SkynestIdentity.Instance.Login();
		}
		else
		{
			Debug.LogWarning("ALREADY LOGGED INTO SKYNEST");
			onLoginSuccess();
		}
	}
	
	private void TrackAdState(string placement, SkynestAds.AdState state)
	{
		foreach(SkynestAdPlacement adPlacement in AdPlacements)
		{
			if(adPlacement.AdName == placement)
				adPlacement.SetAdState(state);
		}
	}
	
	private void SetRewardResult(string placement, SkynestAds.RewardResult result)
	{
		foreach(SkynestAdPlacement adPlacement in AdPlacements)
		{
			if(adPlacement.AdName == placement)
				adPlacement.SetRewardResult(result);
		}
	}
	
	private void SetAds()
	{
		SkynestAds.onAdStateChanged += TrackAdState;
		SkynestAds.onRewardChanged += OnRewardChanged;
		foreach(SkynestAdPlacement adPlacement in AdPlacements)
		{
			adPlacement.SetPlacement();	
		}
	}
	
	private void Update()
	{
		//check if user is in SelfActivatingUser = Other State so we set ads as shown and invisible for PostRoll & Home Promo
		if(BaseUtils.UserData.CurrentActivationState != BaseUtils.UserData.ActivationState.SelfActivatingUser)
		{
			foreach(SkynestAdPlacement Ad in AdPlacements)
			{
				if(Ad.AdName != SkynestAdPlacement.REWARD_VIDEO_STARTED 
				   && Ad.AdName != SkynestAdPlacement.REWARD_VIDEO_SUCCEEDED 
				   && Ad.AdName != SkynestAdPlacement.REWARD_VIDEO_FAILED)
				{
					if(Ad.AdName == SkynestAdPlacement.REWARD_VIDEO)
					{
						videoAdReady = false;
					}
					
					switch(Ad.State)
					{
						case SkynestAds.AdState.eAdShown: Ad.SetAdState(SkynestAds.AdState.eAdShown);	break;
						case SkynestAds.AdState.eAdFound: Ad.SetAdState(SkynestAds.AdState.eAdShown); 	break;
						default: 
						{
							//do nothing 
						} 	break;
					}
				}
			}
			return;
		}
		
		if(!loggedin)
			return;
		
		// Check for valid reward voucher
		CheckForVideoAds();
	}
	
	void CheckForVideoAds()
	{
		if(Application.platform == RuntimePlatform.WindowsEditor) // this next check will always fail in the editor, don't bother
		{
			videoAdReady = editorVideoAdReadyOverride;
		}
		else if ((SkynestAds.FindAd(SkynestAdPlacement.REWARD_VIDEO) == SkynestAds.AdState.eAdReward) && (SkynestAds.GetRewardResult(SkynestAdPlacement.REWARD_VIDEO) == SkynestAds.RewardResult.eRewardNone))
		{
			if (SkynestAds.ValidateVoucher() && !videoAdReady)
			{
				SkynestAds.VideoAd(SkynestAdPlacement.REWARD_VIDEO, "reward=1");
			}
		}
	}
	
	private void OnRewardChanged(string placement, SkynestAds.RewardResult result, string voucherId)
	{
		if (result == SkynestAds.RewardResult.eRewardGranted) 
		{
			PlayerPrefs.SetInt(BaseUtils.UserData.UserPurchasedHCBundle, 1);
			PlayerPrefs.Save();
			
			GA.API.AttributionData.Submit(BaseUtils.UserData.AmazonTopCharts_CaptainsPath, "videoAd", "", ParseUtils.ParseInt(BaseUtils.UserData.GetSkynestMonsterLevel));
			GA.API.AttributionData.Submit(BaseUtils.UserData.AmazonTopCharts_MonsterLevel, "videoAd", "", ParseUtils.ParseInt(BaseUtils.UserData.GetSkynestMonsterLevel));
			
			skynestManager.GiveReward(voucherId);
		}
		else
		{
			SkynestAds.ValidateVoucher();
		}
	}

	void OnDestroy()
	{
		SkynestAds.onAdStateChanged -= TrackAdState;
		SkynestAds.onRewardChanged -= OnRewardChanged;
		SkynestAds.ClearProviders();
		SkynestIdentity.LoginSuccess -= onLoginSuccess;
		SkynestIdentity.LoginError -= onLoginError;
	}
	
	void OnDisable()
	{
		foreach(SkynestAdPlacement adPlacement in AdPlacements)
		{
			adPlacement.SetAdState(SkynestAds.AdState.eAdNone);
		}
	}
	
	/* Called by Skynest when login is successful */
	private void onLoginSuccess()
	{
		Debug.LogWarning("Login Success");
		
		PlayerPrefs.SetInt(EventTrigger.HCBundlePlacement, 0);
		
		loggedin = true;	
		loginFinished = true;
	}
	
	/* Called by Skynest when login is failure */
	private void onLoginError(SkynestIdentity.ErrorCode errorCode, string errorMessage)
	{
		Debug.LogWarning("Login Error");

		loggedin = false;	
		loginFinished = true;
		
		TrackAdState(SkynestAdPlacement.REWARD_VIDEO, SkynestAds.AdState.eAdNoFill);
		
		if(videoAddFailure != null)
		{
			videoAddFailure();
			ClearVideoAdCallbacks();
		}
	}
	
	//Called by the loader once it is done with its resources
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		if (loadResponse != null)
		{
			loadResponse.NotifyOfCompletion(loadComplete, success, message);
		}
	}
}
