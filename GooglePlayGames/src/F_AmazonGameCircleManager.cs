using UnityEngine;
using System.Collections.Generic;

#if UNITY_ANDROID && !UNITY_EDITOR
using AmazonGames;
#endif

public class F_AmazonGameCircleManager : SingletonManager<F_AmazonGameCircleManager>, ILoadable
{
	private bool usesLeaderboards = true;
	private bool usesAchievements = true;
	private bool usesWhispersync = false;
	private string leaderboardId = "com.nordevia.moblfp_123.Leaderboard";

	public bool AGCServiceReady = false;
	private System.Action serviceReadySucceeded;
	private System.Action serviceReadyFailed;
	private System.Action<string> submitAchievementsSucceeded;
	private System.Action<string, string> submitAchievementsFailed;
	private System.Action<string> submitScoreSucceeded;
	private System.Action<string, string> submitScoreFailed;
	
	// achievements
	private Dictionary<string, float> achievementList;
	private System.Action syncAchievementsSucceeded;
	private System.Action<string> syncAchievementsFailed;
	private int syncAttempts = 0;
	private int syncAttemptsMax = 5;	
	
	
	#region Loadable
	LoadResponse loadResponse = new LoadResponse();
	
	private void initAGC() {
#if UNITY_ANDROID && !UNITY_EDITOR
		subscribeToServiceReadyEvents();
		SetLoadResponse(false);

		// only do this once upon first init
		if (PlayerPrefs.GetInt("AGCwasLoggedInBefore") != 1)
		{
			PlayerPrefs.SetInt("AGCwasLoggedInBefore", 1);
		}
#endif
	}
	
	private bool WasLoggedInBefore{
		set{
			PlayerPrefs.SetInt("AGCwasLoggedInBefore", (value == true ? 1 : 0));
		}
	}
	
	public void SetLoadResponse(bool loadComplete, bool success=true, string message = "")
	{
		if (null == loadResponse)
		{
			Debug.Log("F_AGCM: SetLoadResponse loadResponse = null ");
		}
		else
		{
			if (loadComplete)
			{
				loadResponse.NotifyOfCompletion(loadComplete, success, message);
			}
		}
	}
	#endregion
	
	
	public void init(System.Action successCallback=null, System.Action failureCallback=null)
	{
		Debug.Log("---- F_AGCM:  initCalled");
		this.serviceReadySucceeded += successCallback;
		this.serviceReadyFailed += failureCallback;
		initAGC();
	}
	
	//////////////////
	// submit achievement progress
	//////////////////
	
	public void submitAchievement(string achievementId, float progress, System.Action<string> successCallback=null, System.Action<string, string> failureCallback=null) {
#if UNITY_ANDROID && !UNITY_EDITOR
		this.submitAchievementsSucceeded = successCallback;
		this.submitAchievementsFailed = failureCallback;
		unsubscribeFromSubmitAchievementEvents();
		subscribeToSubmitAchievementEvents();
		
		if (AGCServiceReady)
		{
			GameCircleOnGUI ga = new GameCircleOnGUI();
			Debug.Log(string.Format("F_AGCM.submitAchivement: updateAch, Id: {0}, progress {1:P0}", achievementId, progress));
		}
		else
		{
			Debug.Log("F_AGCM.submitAchievement: AGC  service is not ready ----- WILL FAIL");
		}
#endif
	}
	
	//////////////////
	// sync achievements
	//////////////////
	public void syncAchivements(Dictionary<string, float> achievementList, System.Action successCallback=null, System.Action<string> failureCallback=null) {
#if UNITY_ANDROID && !UNITY_EDITOR
		this.syncAchievementsSucceeded = successCallback;
		this.syncAchievementsFailed = failureCallback;
		subscribeToSyncAchievementEvents();
		this.achievementList = achievementList;
		syncAchievementsRun();
#endif
	}
	
	//////////////////
	// submit leaderboard score
	//////////////////
	public void submitLeaderboardScore(string leaderboardId, long leaderboardScoreValue, System.Action<string> successCallback=null, System.Action<string, string> failureCallback=null) {
#if UNITY_ANDROID && !UNITY_EDITOR
		this.submitScoreSucceeded = successCallback;
		this.submitScoreFailed = failureCallback;
		unsubscribeFromScoreSubmissionEvents();
		subscribeToScoreSubmissionEvents();
		
		if (AGCServiceReady)
		{
			Debug.Log(string.Format("F_AGCM.submitLeaderboardScore: Id: {0}, score {1}", leaderboardId, leaderboardScoreValue));
		}
		else
		{
			Debug.Log("F_AGCM.submitLeaderboardScore: AGC  service is not ready ----- WILL FAIL");
		}
#endif
	}
	
	private void syncAchievementsRun() {
#if UNITY_ANDROID && !UNITY_EDITOR
		// there's a bit of a race condition here...
		// the sync may run AFTER the submits
		// if a submit happens AFTER the sync is run there's going to be some overwritten progress...
		if (Debug.isDebugBuild) Debug.Log(string.Format("AndroidMarketManager.syncAchievementsRun: Retry {0} of {1}", syncAttempts, syncAttemptsMax));
		if (AGCServiceReady && syncAttempts <= syncAttemptsMax) {
			syncAttempts++;
			GameCircleOnGUI ga = new GameCircleOnGUI();
		} else {
			if (Debug.isDebugBuild) Debug.LogError("F_AGCM.syncAchievementsRun: ---- AGC Service is ===NOT=== ready, SYNC will FAIL ---- ");
		}
#endif
	}	
	/////////////////
	// subscribe/unsubscribe events
	//////////////////
	private void subscribeToServiceReadyEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onGameCircleNotReady += serviceNotReadyHandler;
		GameCircleManager.onGameCircleReady += serviceReadyHandler;
#endif
	}
	
	private void unsubscribeToServiceReadyEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onGameCircleNotReady -= serviceNotReadyHandler;
		GameCircleManager.onGameCircleReady -= serviceReadyHandler;
#endif
	}
	
	private void subscribeToSubmitAchievementEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		// each _Succeeded Listener subscribes to the event it describes
		GameCircleManager.onAchievementUpdateSucceeded += updateAchievementsSucceeded_Callback;
		// each _Failed Listener subscribes to the event it describes
		GameCircleManager.onAchievementUpdateFailed += updateAchievementsFailed_Callback;
		// score submission
		GameCircleManager.onScoreSubmissionSucceeded += submitScoreSucceeded_Callback;
		GameCircleManager.onScoreSubmissionFailed += submitScoreFailed_Callback;
#endif
	}
	
	private void unsubscribeFromSubmitAchievementEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onAchievementUpdateSucceeded -= updateAchievementsSucceeded_Callback;
		GameCircleManager.onAchievementUpdateFailed -= updateAchievementsFailed_Callback;
		GameCircleManager.onScoreSubmissionSucceeded -= submitScoreSucceeded_Callback;
		GameCircleManager.onScoreSubmissionFailed -= submitScoreFailed_Callback;
#endif
	}
	
	private void subscribeToSyncAchievementEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		// each _Succeeded Listener subscribes to the event it describes
		GameCircleManager.onAchievementUpdateSucceeded += syncAchievementsSucceeded_Callback;
		// each _Failed Listener subscribes to the event it describes
		GameCircleManager.onAchievementUpdateFailed += syncAchievementsFailed_Callback;
#endif
	}
	
	private void unsubscribeFromSyncAchievementEvents(){
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onAchievementUpdateSucceeded -= syncAchievementsSucceeded_Callback;
		GameCircleManager.onAchievementUpdateFailed -= syncAchievementsFailed_Callback;
#endif
	}
	
	// score submission
	private void subscribeToScoreSubmissionEvents() {
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onScoreSubmissionFailed += submitScoreFailed_Callback;
		GameCircleManager.onScoreSubmissionSucceeded += submitScoreSucceeded_Callback;
#endif
	}
	
	private void unsubscribeFromScoreSubmissionEvents() {
#if UNITY_ANDROID && !UNITY_EDITOR
		GameCircleManager.onScoreSubmissionFailed -= submitScoreFailed_Callback;
		GameCircleManager.onScoreSubmissionSucceeded -= submitScoreSucceeded_Callback;
#endif
	}
	
	
	////////////////////
	// CALLBACKS
	////////////////////
	
	//////////////////
	// ready
	//////////////////
	
	private void serviceNotReadyHandler(string error)
	{
		SetLoadResponse(false, false);
#if UNITY_ANDROID && !UNITY_EDITOR
		subscribeToServiceReadyEvents();
#endif
	}
	
	private void serviceReadyHandler()
	{
		AGCServiceReady = true;
		SetLoadResponse(true);
		if (null != this.serviceReadySucceeded)
		{
			this.serviceReadySucceeded();
		}

		// only sync if this is not the initial login
		if (PlayerPrefs.GetInt("AGCwasLoggedInBefore") != 1)
		{
			Dictionary<string, float> achievements = new Dictionary<string, float>();
			// read all of our achievements into a dic here!
			achievements.Add("com.nordevia.moblfp_123.DimSumMaster", 1f);   
			achievements.Add("com.nordevia.moblfp_123.DimSumLegend", 10f);   
			
			achievements.Add("com.nordevia.moblfp_123.Achievement_01", 1);
			achievements.Add("com.nordevia.moblfp_123.Achievement_02", 1);
			achievements.Add("com.nordevia.moblfp_123.Achievement_03", 1); 
			achievements.Add("com.nordevia.moblfp_123.Achievement_04", 1); 
			achievements.Add("com.nordevia.moblfp_123.Achievement_05", 1); 
			achievements.Add("com.nordevia.moblfp_123.Achievement_06", 1); 
			achievements.Add("com.nordevia.moblfp_123.Achievement_07", 100);  
			achievements.Add("com.nordevia.moblfp_123.Achievement_08", 1);  
			achievements.Add("com.nordevia.moblfp_123.Achievement_09", 1);  
			achievements.Add("com.nordevia.moblfp_123.Achievement_10", 1);  
			achievements.Add("com.nordevia.moblfp_123.Achievement_11", 1);
			achievements.Add("com.nordevia.moblfp_123.Achievement_12", 1);
			achievements.Add("com.nordevia.moblfp_123.Achievement_13", 1);

			syncAchivements(achievements);
		}
	}
	
	//////////////////
	// update achievement
	//////////////////
	
	private void updateAchievementsSucceeded_Callback(string achievementId) 
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		Debug.Log(string.Format("F_AGCM.updateAchievementsSucceeded_Callback Achievement id: {0}", achievementId));
		unsubscribeFromSubmitAchievementEvents();
		if (null != this.submitAchievementsSucceeded)
		{
			this.submitAchievementsSucceeded(achievementId);
		}
#endif
	}
	
	private void updateAchievementsFailed_Callback(string achievementId, string error) 
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		Debug.Log(string.Format("F_AGCM.updateAchievementsFailed_Callback ID: {0} with the following error: {1}.", achievementId, error));
		unsubscribeFromSubmitAchievementEvents();
		if (null != this.submitAchievementsFailed)
		{
			this.submitAchievementsFailed(achievementId, error);
		}
#endif
	}

	private void submitScoreFailed_Callback(string leaderboardId, string error) 
	{
		if (BuildConstants.DEBUG_LOGS_ENABLED)
		{
			Debug.LogWarning(string.Format("F_AGCM.submitScoreFailed_Callback id: {0} Error {1}", leaderboardId, error));	
		}
		unsubscribeFromScoreSubmissionEvents();  
		if (null != submitScoreFailed)
		{
			submitScoreFailed(leaderboardId, error);
		}
	}
	
	private void submitScoreSucceeded_Callback(string leaderboardId) 
	{
		if (BuildConstants.DEBUG_LOGS_ENABLED)
		{
			Debug.Log(string.Format("F_AGCM.submitScoreSucceeded_Callback id: {0}", leaderboardId));
		}
		unsubscribeFromScoreSubmissionEvents();
		if (null != submitScoreSucceeded)
		{
			submitScoreSucceeded(leaderboardId);
		}
	}	
	
	
	// sync
	private void syncAchievementsSucceeded_Callback(string achievementId) {
		Debug.Log(string.Format("AndroidMarketManager.syncAchievementsSucceeded_Callback Achievement id: {0}", achievementId));
	}
	
	private void syncAchievementsFailed_Callback(string achievementId, string error) {
		if (BuildConstants.DEBUG_LOGS_ENABLED)
		{
			Debug.LogWarning(string.Format("AndroidMarketManager.syncAchievementsFailed_Callback ID: {0} with the following error: {1}.", achievementId, error));
		}
		syncAchievementsRun();
	}

	private void OnApplicationQuit()
	{
#if UNITY_ANDROID && !UNITY_EDITOR
		Debug.Log("F_AGCM.OnApplicationQuit");
		unsubscribeToServiceReadyEvents();

		//use when application is quit from normal means
		unsubscribeFromSubmitAchievementEvents();
		unsubscribeFromSyncAchievementEvents();
		unsubscribeFromScoreSubmissionEvents();
#endif
	}
}
