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

    /// <summary>
    /// parameters[0] is the title's localization key and the rest are the list's keys, a line
    /// each; the list starts scrolled to its top.
    /// </summary>
    public override void CreatePopUpWindow (params object[] parameters)
    {
        base.CreatePopUpWindow(parameters);
        screenText.text = Localize.text((string)parameters[0]);
        string[] lines = new string[parameters.Length - 1];
        for (int i = 1; i < parameters.Length; i++)
        {
            lines[i - 1] = Localize.text((string)parameters[i]);
        }
        listText.text = string.Join("\n", lines);
        scrollableArea.Reset();
    }
    protected override void ExitPanel(string[] parameters)
    {
        if (_exitCallback != null)
        {
            _exitCallback(parameters);
        }
    }

}
