using UnityEngine;

public class PopUpGO_RateUs : PopUpGOAbstract
{
	public override void CreatePopUpWindow (params object[] parameters)
	{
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
