using UnityEngine;

/// <summary>
/// Popup descriptor for achievements. Its settings belong in SetPopUpSettings.
/// </summary>
public class AchievementsPopup : PopUpAbstract
{
	protected override void SetPopUpSettings()
	{
	}
}
