using UnityEngine;

/// <summary>
/// Pop-up wrapper for the daily challenge; it only supplies pop-up settings.
/// </summary>
public class DailyChallengePopup : PopUpAbstract
{
	public DailyChallengePopup()
	{
	}
	
	protected override void SetPopUpSettings()
	{
	}
}
