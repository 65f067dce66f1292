/*
 * Fills the achievements popup with a row for each active achievement from AchievementManager.
 * Both the rows' state and the badge count are read from PlayerInfo's claimable set. Closing the
 * popup hands focus back to the achievements HUD while that panel is still open.
 */
using UnityEngine;

public class AchievementsGOPopup : PopUpGOAbstract, F_EventListener
{
	private const string ROW_PREFAB = "UI/AchievementRow";

	/// <summary>
	/// Lays a row for each achievement tracked, showing its claimable view while it waits to be
	/// claimed, and sets the badge to the number that wait.
	/// </summary>
	public override void CreatePopUpWindow(params object[] parameters)
	{
		base.CreatePopUpWindow(parameters);
		GameObject rowTemplate = (GameObject)Resources.Load(ROW_PREFAB);
		foreach (MissionManager<AchievementManager>.MissionProgress achievement in AchievementManager.Instance.GetActiveMissions())
		{
			string id = achievement.missionData.missionId;
			GameObject row = (GameObject)Instantiate(rowTemplate);
			row.transform.SetParent(transform, false);
			// Each row carries three state views, active or not, and all three are keyed to the
			// achievement id, so whichever state the selector shows later knows its achievement.
			row.GetComponentInChildren<AchievementProgressState>(true).setID(id);
			row.GetComponentInChildren<AchievementClaimableState>(true).setID(id);
			row.GetComponentInChildren<AchievementCompletedState>(true).setID(id);
			if (PlayerInfo.Instance.claimableAchievements.Contains(id))
			{
				row.GetComponent<AchievementStateSelector>().ChangeState(AchievementStateSelector.AchievementState.Claimable);
			}
		}
		GetComponent<AchievementBadgeManager>().InitializeBadgeCount(PlayerInfo.Instance.claimableAchievements.Count);
	}

	protected override void ExitPanel(string[] parameters)
    {
        base.ExitPanel(parameters);
        if (F_PanelManager.Instance.isPanelOpen(DashEnums.PanelName.AchievementsHUD))
        {
			F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.AchievementsHUD);
		}
	}
}
