using UnityEngine;

public class PopUpGO_SimpleOk : PopUpGOAbstract
{
	public TextMeshPlus screenText;

	public override void CreatePopUpWindow (params object[] parameters)
	{
        // parameters[1] is the localization key for the body text; [0] is not read here.
        screenText.SetLocalizedText((string)parameters[1]);
	}
	
	protected override void ExitPanel(string[] parameters)
	{
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}
}
