/*
 * Sets up the pre-game window for a map node. The constructor reads the node's challenge set id
 * and name at once. SetPopUpSettings names the PreGameGOPopup window, passes it the node and the
 * hide-menu flag, and adds the localized title and set texts.
 */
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
        this.nodeDefinition = nodeDefinition;
        this.hideMenuButtons = hideMenuButtons;
        // The node must have a ChallengeSet when the popup is constructed.
        this.setId = nodeDefinition.ChallengeSet.Id;
        this.titleId = nodeDefinition.Name;
    }

    /// <summary>
    /// The node's name heads the popup, over its challenge set.
    /// </summary>
    protected override void SetPopUpSettings()
    {
        this.popUpName = "PreGameGOPopup";
        this.screenType = BaseMonoBehaviour.ScreenType.Popup;
        // Order matters: PreGameGOPopup casts index 0 to the node and reads index 1 as the flag.
        this.parameterObjects = new object[]{nodeDefinition, hideMenuButtons};
        this.tweenInStyle = Tweener.TweenStyle.Drop;
        popUpWidget.AddText().SetText(Localize.text(titleId), DashFabric.fontCtr, ColorScheme.PANEL_TEXT);
        popUpWidget.AddText().SetText(Localize.text(setId), DashFabric.fontDescription, ColorScheme.PANEL_TAN_TEXT);
    }
}
