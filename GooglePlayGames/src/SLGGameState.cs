using System;

/// <summary>
/// The game's saved state about ads: when the last interstitial was shown.
/// </summary>
public class SLGGameState
{
	public static readonly SLGGameState Instance = new SLGGameState();

	public DateTime LastInterstitialAdTime;
}
