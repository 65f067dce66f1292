using System;
using System.Reflection;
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
		BundleGOPopup popup = Prefab<BundleGOPopup>();
		popup.CreatePopUpWindow("spdash.bundles.starter");
		popup.GetComponentInChildren<PurchaseButton>().Purchase();
		StandInLoop.RunFrames(3);

		Assert.Equal("spdash.bundles.starter", SettingsManager.Instance.savedProps.IAPPurchaseType.productId);
		Assert.False(paid);
		Assert.Equal(coinsBefore, ChestRewardValues.instance.rewardableCoins);
	}

	/// <summary>
	/// A component as its prefab is loaded: each serialized part is an object of its own under it,
	/// the game's own parts filled the same way.
	/// </summary>
	private static T Prefab<T>() where T : Component
	{
		GameObject root = new GameObject(typeof(T).Name);
		root.SetActive(false);
		T component = root.AddComponent<T>();
		Fill(component, 2);
		root.SetActive(true);
		return component;
	}

	private static void Fill(Component component, int depth)
	{
		foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
		{
			Type type = field.FieldType;
			if (!field.IsDefined(typeof(SerializeField), false) || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				continue;
			}
			GameObject part = new GameObject(field.Name);
			part.transform.parent = component.transform;
			Component value = type == typeof(GameObject) || type == typeof(Transform) ? part.transform : part.AddComponent(type);
			field.SetValue(component, type == typeof(GameObject) ? (object)part : value);
			if (depth > 0 && type.Assembly == typeof(GameManager).Assembly)
			{
				Fill(value, depth - 1);
			}
		}
	}
}
