using UnityEngine;
public class PreGamePopup : PopUpAbstract
{
    private string setId;
    private string titleId;
    private MapNodeDefinition nodeDefinition;
    private bool hideMenuButtons;
    /// <summary>
    /// When hideMenuButtons is omitted it is false.
    /// </summary>
    public PreGamePopup(MapNodeDefinition nodeDefinition, bool hideMenuButtons = false)
    {
    }

    protected override void SetPopUpSettings()
    {
    }
}
