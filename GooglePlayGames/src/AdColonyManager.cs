using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdColonyManager : SingletonManager<AdColonyManager>, ILoadable
{
    #region Load Response Logic
    private LoadResponse loadResponse = new LoadResponse();
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        loadResponse.singleton = this;
        loadResponse.loadSuccess = success;
        loadResponse.loadComplete = loadComplete;
        loadResponse.message = message;
        GameManager.LoadReady(loadResponse);
    }
    #endregion

    #region Logic
#if UNITY_IPHONE && !UNITY_EDITOR
	void Start()
	{
		AdColonyBinding.OnRewardedAdStarted += OnAdColonyRewardedAdStarted;      
		AdColonyBinding.OnRewardedAdCompleted += OnAdColonyRewardedAdCompleted;	
		AdColonyBinding.OnNativeLog += OnAdColonyNativeLog;
		AdColonyBinding.OnAdAvailable += OnAdColonyAdAvailable; 
		AdColonyBinding.OnAdUnavailable += OnAdColonyAdUnavailable;
	}
	
	void FixedUpdate()
	{
		AdColonyBinding.CheckForAdAvailable();
	}
	
	void OnAdColonyAdAvailable()
	{
		Debug.Log ("OnAdColonyAdAvailable");
        StartCoroutine(AdManager.Instance.ShowWithTimer(AdManager.AdType.ADCOLONY));
	}
	
	void OnAdColonyAdUnavailable()
	{
		Debug.Log ("OnAdColonyAdUnavailable");
	}
	
	void OnAdColonyRewardedAdCompleted(string name, bool success)
	{
		Debug.Log("OnAdColonyRewardedAdCompleted");
	}
	
	void OnAdColonyRewardedAdStarted(string name)
	{
		Debug.Log("OnAdColonyRewardedAdStarted");
	}
	
	void OnAdColonyNativeLog(string message)
	{
		Debug.Log("OnAdColonyNativeLog");
	}
#endif

    #endregion

    IEnumerator ReportLoadComplete()
    {
        SetLoadResponse(false);
        if (AdManager.Instance == null)
        {
            while (AdManager.Instance == null)
            {
                yield return null;
            }
        }
        while (AdManager.Instance.networkInitStarted == false)
        {
            yield return null;
        }

        SetLoadResponse(true);

    }
}
