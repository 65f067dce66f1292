/*
 * Opens BundleGOPopup for a bundle id, optionally as an upsell.
 */
using UnityEngine;

public class BundlePopup : PopUpAbstract
{
	private string bundleId;
	private bool isUpsell;

	public BundlePopup(string bundleId, bool isUpsell = false)
	{
		this.bundleId = bundleId;
		this.isUpsell = isUpsell;
	}

	protected override void SetPopUpSettings()
	{
		this.popUpName = "BundleGOPopup";
		this.screenType = BaseMonoBehaviour.ScreenType.Popup;
		// Order matters: the popup casts parameter 0 to the bundle id and reads parameter 1 as the
		// upsell flag.
		this.parameterObjects = new object[]{bundleId, this.isUpsell};
		this.tweenInStyle = Tweener.TweenStyle.Drop;
		this.StartCoroutineSynchronously = true;
	}
}
