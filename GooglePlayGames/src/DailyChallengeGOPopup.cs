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
	
	/// <summary>
	/// Sets up today's daily race; doDailyRace goes to it and the no button leaves.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		base.CreatePopUpWindow(parameters);
		DailyChallengeManager.Instance.InitDailyRace();
		doDailyRace.OnClick = OnDash;
		SetupCall(true);
	}
	
	private void OnDash(F_Button button)
	{
		DestroyPopWindow(true);
	}

	/// <summary>
	/// Leaving without racing drops today's race set-up, so it is made again next time.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
		if (parameters[0] != ExitButtonResult.OK.ToString())
		{
			DailyChallengeManager.Instance.ClearDailyRaceInit();
		}
		base.ExitPanel(parameters);
	}
}
