global using PopUp_SimpleOk = PopUpGO_SimpleOk;
using UnityEngine;

public class PopUpGO_SimpleOk : PopUpGOAbstract
{
	public TextMeshPlus screenText;

	public override void CreatePopUpWindow (params object[] parameters)
	{
        // parameters[1] is the localization key for the body text; [0] is not read here.
        screenText.SetLocalizedText((string)parameters[1]);
	}
	
	/// <summary>
	/// Builds the window as CreatePopUpWindow does, from the title, body and OK texts in that order.
	/// </summary>
	public void SetPopupData(string title, string body, string ok)
	{
		CreatePopUpWindow(title, body, ok);
	}

	protected override void ExitPanel(string[] parameters)
	{
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}
}
