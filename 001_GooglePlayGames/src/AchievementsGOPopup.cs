using UnityEngine;

public class AchievementsGOPopup : PopUpGOAbstract, F_EventListener
{
	protected override void ExitPanel(string[] parameters)
    {
        base.ExitPanel(parameters);
        // Returns to the achievements HUD only if that panel is still open.
        if (F_PanelManager.Instance.isPanelOpen(DashEnums.PanelName.AchievementsHUD))
        {
			F_PanelManager.Instance.GoToPanel(DashEnums.PanelName.AchievementsHUD);
		}
	}
}
