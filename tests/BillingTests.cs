using UnityEngine;
using Xunit;

public class BillingTests : StandInTest
{
	[Fact]
	public void BuyingAStoreBundleThroughTheBundlePopupEndsUnpaid()
	{
		PersistentDataManager.Load();
		new PriceCatalogue().Start();
		new ShopPurchasableManager().Start();
		new CarouselItemsInfo().Start();
		new GameObject("PanelManager").AddComponent<F_PanelManager>();
		int coinsBefore = ChestRewardValues.instance.rewardableCoins;
		bool paid = false;
		F_Event.RegisterEventListener(PaymentManager.PURCHASE_SUCCESS, delegate(EventParamsInfo epi) { paid = true; });

		// The starter bundle's price names a store product, so the popup hands the purchase to the
		// store (SkynestPayment), which never pays.
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(BundleGOPopup), false, false, "spdash.bundles.starter", false);
		popup.GetComponentInChildren<PurchaseButton>().Purchase();
		StandInLoop.RunFrames(3);

		Assert.Equal("spdash.bundles.starter", SettingsManager.Instance.savedProps.IAPPurchaseType.productId);
		Assert.False(paid);
		Assert.Equal(coinsBefore, ChestRewardValues.instance.rewardableCoins);
	}
}
