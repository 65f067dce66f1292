// Stand-in for Chartboost's Unity SDK, under the misspelled name the game calls: no interstitial is ever ready.
using UnityEngine;

public static class CharboostUnitySDK
{
	public static void startSession(string appId, string appSignature)
	{
	}

	public static void showInterstitial(string location)
	{
		Debug.Log("Chartboost: no interstitial ready for location " + location);
	}
}
