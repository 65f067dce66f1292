using UnityEngine;

public static class AdPlacementLogic {
    private const int MIN_NODES_BEFORE_INTERSTITIAL_AD = 10;
    private const double MINUTES_BETWEEN_INTERSTITIAL_ADS = 5.0;

    public static bool AlwaysShowInterstitials = false;

    public static void TryShowInterstitial() {
        // no ads for subscribers! or pro users
        if (InAppUtility.Subscriber || InAppUtility.HasParentalControl()) {
            return;
        }

        if (!AlwaysShowInterstitials && GameRunner.Self.totalNodesAchieved < MIN_NODES_BEFORE_INTERSTITIAL_AD)
            return;

        // don't show ads TOO often; has it been 5 minutes since last ad?
        bool showAd = AlwaysShowInterstitials || ((GameRunner.Self.GameTime - SLGGameState.Instance.LastInterstitialAdTime).TotalMinutes > MINUTES_BETWEEN_INTERSTITIAL_ADS);
        if (showAd) {
#if !UNITY_EDITOR && UNITY_IPHONE
		    AppIconBadgeBinding._ResetBadge();
#endif
            // show an ad
            AdManager.ShowInterstitial();
            AdManager.LogEvent("multi_lifetime_count90", 1);

            // update time of last ad
            SLGGameState.Instance.LastInterstitialAdTime = GameRunner.Self.GameTime;
        }
    }
}
