using UnityEngine;

// -------------------------------------------------------------------------------------------------
// SpecialEventsPopup
// -------------------------------------------------------------------------------------------------

public class SpecialEventsPopup : PopUpAbstract {

    /// <summary>
    /// Names its window; it adds no widgets or parameters of its own.
    /// </summary>
    protected override void SetPopUpSettings() {
        popUpName = typeof(SpecialEventsGOPopup).Name;
        screenType = BaseMonoBehaviour.ScreenType.Popup;
        tweenInStyle = Tweener.TweenStyle.Drop;
    }
}
