using UnityEngine;

/// <summary>
/// Daily challenge prompt built on the simple yes/no pop-up, with an extra doDailyRace button.
/// </summary>
public class DailyChallengeGOPopup : PopUpGO_SimpleYesNo
{
	[SerializeField] private F_Button doDailyRace;

	public DailyChallengeGOPopup()
	{
	}
	
	public override void CreatePopUpWindow(params object[] parameters)
	{
	}
	
	private void OnDash(F_Button button)
	{
	}

	protected override void ExitPanel(string[] parameters)
	{
	}
}
