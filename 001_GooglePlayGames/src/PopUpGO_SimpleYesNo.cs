using UnityEngine;

public class PopUpGO_SimpleYesNo : PopUpGOAbstract
{
	public TextMeshPlus titleText;
	public TextMeshPlus bodyText;
    public GameObject backShadow;

	public override void CreatePopUpWindow (params object[] parameters)
    {
	}
	
	/// <summary>
	/// Forwards exit parameters unchanged; Upsell overrides this with the same behaviour.
	/// </summary>
	protected override void ExitPanel(string[] parameters)
	{
        if (_exitCallback != null)
		{
			_exitCallback(parameters);
		}
	}	
}
