using UnityEngine;

public class PopUpGO_RateUs : PopUpGOAbstract
{
	/// <summary>
	/// The player has been asked to rate the game this level.
	/// </summary>
	public override void CreatePopUpWindow (params object[] parameters)
	{
		base.CreatePopUpWindow(parameters);
		PlayerInfo.Instance.rateAppShownThisLevel = true;
		DashApplication.SaveData();
    }

    /// <summary>
    /// Forwards exit parameters unchanged; with no callback this does nothing.
    /// </summary>
    protected override void ExitPanel(string[] parameters)
    {
	    if (_exitCallback != null)
        {
              _exitCallback(parameters);
        }
    }

}
