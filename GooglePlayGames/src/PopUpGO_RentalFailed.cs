using UnityEngine;

public class PopUpGO_RentalFailed : PopUpGOAbstract
{
    public TextMeshPlus screenText;

    /// <summary>
    /// parameters[1] is the localization key of the message.
    /// </summary>
    public override void CreatePopUpWindow(params object[] parameters)
    {
        screenText.SetLocalizedText((string)parameters[1]);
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
