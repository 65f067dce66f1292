using UnityEngine;

/// <summary>
/// Forwards the exit parameters unchanged to the exit callback, when one is set.
/// </summary>
public class PopUpGO_ListOk : PopUpGOAbstract
{
    [SerializeField]
    tk2dTextMesh screenText = null;
    [SerializeField]
    tk2dTextMesh listText = null;
    [SerializeField]
    tk2dUIScrollableArea scrollableArea = null;

    public override void CreatePopUpWindow (params object[] parameters)
    {
    }
    protected override void ExitPanel(string[] parameters)
    {
        if (_exitCallback != null)
        {
            _exitCallback(parameters);
        }
    }

}
