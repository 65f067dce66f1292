using UnityEngine;

// -------------------------------------------------------------------------------------------------
// ShopPopup
// -------------------------------------------------------------------------------------------------

public class ShopPopup : PopUpAbstract {

    /// <summary>
    /// Adds no widgets; this popup defines no settings of its own.
    /// </summary>
    protected override void SetPopUpSettings() {
    }
}
