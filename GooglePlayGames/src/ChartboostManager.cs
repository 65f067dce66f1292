using UnityEngine;

public class ChartboostManager : SingletonManager<ChartboostManager> 
{
	#region members	
	private string appID;
	private string appSignature;
	
	[SerializeField]
	private string iosAppID;
	[SerializeField]
	private string iosAppSignature;
	#endregion
	
	#region lifecycle events
	void Awake () 
	{
#if UNITY_IPHONE
		this.appID 				= this.iosAppID;
		this.appSignature 		= this.iosAppSignature;
#else
		this.appID 				= SocialManager.ChartboostAppId;
		this.appSignature 		= SocialManager.ChartboostSignature;
#endif

#if !UNITY_EDITOR
		CharboostUnitySDK.startSession(this.appID, this.appSignature);
#endif
	}
	#endregion
	
	#region public
	public void ShowInterstitial()
	{
		ShowInterstitial("Default");
	}
	
	public void ShowInterstitial(string location)
	{
#if !UNITY_EDITOR
		CharboostUnitySDK.showInterstitial(location);
#endif
	}
	#endregion
}
