using UnityEngine;

// -------------------------------------------------------------------------------------------------
// ShopPopup
// -------------------------------------------------------------------------------------------------

public class ShopPopup : PopUpAbstract {

    /// <summary>
    /// Names its window; it adds no widgets or parameters of its own.
    /// </summary>
    protected override void SetPopUpSettings() {
        popUpName = typeof(ShopMenuScreen).Name;
        screenType = BaseMonoBehaviour.ScreenType.Popup;
        tweenInStyle = Tweener.TweenStyle.Drop;
    }
}
