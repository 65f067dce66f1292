using UnityEngine;
using Xunit;

public class BillingTests : StandInTest
{
	[Fact]
	public void AStoreBundleBoughtThroughTheBundlePopupIsGrantedOnlyForItsOwnProductPaid()
	{
		StartGame();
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

		// This test plays the store reporting another product paid: the bundle is not granted for
		// it; its own product's success grants it.
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_SUCCESS, EventAction.FireAndForget, "spdash.coins.500");
		Assert.Equal(coinsBefore, ChestRewardValues.instance.rewardableCoins);
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_SUCCESS, EventAction.FireAndForget, "spdash.bundles.starter");
		Assert.Equal(coinsBefore + 1000, ChestRewardValues.instance.rewardableCoins);
	}
	[Fact]
	public void AStorePackIsGrantedOnceAndOnlyWhenTheStoreReportsItPaid()
	{
		StartGame();
		int coinsBefore = ChestRewardValues.instance.rewardableCoins;

		PurchaseButton button = CoinPackButton();

		// A store success for a purchase the row never asked for grants nothing.
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_SUCCESS, EventAction.FireAndForget, "spdash.coins.500");
		Assert.Equal(coinsBefore, ChestRewardValues.instance.rewardableCoins);

		// The store is asked for the pack and, unpaid, never answers.
		button.Purchase();
		StandInLoop.RunFrames(3);
		Assert.Equal(coinsBefore, ChestRewardValues.instance.rewardableCoins);

		// This test plays the store reporting the pack paid, twice: it is granted once.
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_SUCCESS, EventAction.FireAndForget, "spdash.coins.500");
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_SUCCESS, EventAction.FireAndForget, "spdash.coins.500");
		Assert.Equal(coinsBefore + 500, ChestRewardValues.instance.rewardableCoins);
	}

	[Fact]
	public void AStoreFailureReachesOnlyTheButtonWhosePurchaseItIs()
	{
		StartGame();
		PurchaseButton asked = CoinPackButton();
		CoinPackButton();

		// One shop's row asks the store for the pack; the store reports it failed, twice.
		asked.Purchase();
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_FAILURE, EventAction.FireAndForget, "spdash.coins.500");
		EventManager.Instance.PostEvent(PaymentManager.PURCHASE_FAILURE, EventAction.FireAndForget, "spdash.coins.500");
		StandInLoop.RunFrames(2);

		// The player is told once, by the button that asked.
		PopUpGO_SimpleOk told = Assert.Single(Object.FindObjectsOfType<PopUpGO_SimpleOk>());
		Assert.Equal(TextMeshPlus.StaticLookupTerm("l_book_of_rak_store_failure"), told.screenText.text);
	}

	/// <summary>
	/// The coin pack's row of a shop opened as the title screen opens it, and its purchase button.
	/// </summary>
	private static PurchaseButton CoinPackButton()
	{
		GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
		StandInLoop.RunFrames(30);
		ShopMenuScreen[] shops = Object.FindObjectsOfType<ShopMenuScreen>();
		return shops[shops.Length - 1].transform.Find("coinPurchasables").GetComponentInChildren<PurchaseButton>();
	}
}
