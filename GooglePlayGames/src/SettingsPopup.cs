using UnityEngine;

// -------------------------------------------------------------------------------------------------
// SettingsPopup
// -------------------------------------------------------------------------------------------------

public class SettingsPopup : PopUpAbstract {
    
    /// <summary>
    /// Names its window; it adds no widgets or parameters of its own.
    /// </summary>
    protected override void SetPopUpSettings() {
        popUpName = typeof(SettingsGOPopup).Name;
        screenType = BaseMonoBehaviour.ScreenType.Popup;
        tweenInStyle = Tweener.TweenStyle.Drop;
    }
}
