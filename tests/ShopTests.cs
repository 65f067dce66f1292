using UnityEngine;
using Xunit;

public class ShopTests : StandInTest
{
	[Fact]
	public void PriceCatalogueParsesTheShippedPrices()
	{
		new PriceCatalogue().Start();

		ShopPurchasableManager.CurrencyItem coins = new ShopPurchasableManager.CurrencyItem();
		coins.productId = "spdash.coins.500";
		Assert.Equal(500, coins.CurrencyAmount);
		Assert.Equal("spdash.coins.500", coins.CurrencyCost.iapId);
	}

	[Fact]
	public void ShopCatalogueParsesTheShippedStoreBundlesAndDeals()
	{
		new ShopPurchasableManager().Start();

		ShopPurchasableManager.CurrencyItem refill = (ShopPurchasableManager.CurrencyItem)ShopPurchasableManager.GetInstance().getItem("energy_refill");
		Assert.Equal("energy", refill.Type);
		// The crystal deal marks its pack as the best deal.
		Assert.Equal(ShopPurchasableManager.ShopItem.State.BestDeal, ShopPurchasableManager.Instance.getItem("spdash.crystals.50").state);
		ShopPurchasableManager.Bundle starter = (ShopPurchasableManager.Bundle)ShopPurchasableManager.Instance.getItem("spdash.bundles.starter");
		Assert.Equal(1000, starter.rewards.coins);
	}

	[Fact]
	public void BuyingWithCoinsSpendsThePriceAndGrantsTheItemOnlyWhenTheWalletCoversIt()
	{
		PersistentDataManager.Load();
		new ShopPurchasableManager().Start();
		string ability = SkillBase.SPD_DefenderShield.skillName;
		int level = SkillUpgrades.instance.GetLevel(ability);

		PurchaseButton button = ((GameObject)Object.Instantiate(Resources.Load("PurchaseButton"))).GetComponent<PurchaseButton>();
		button.productId = ability;
		button.OnSuccess += ShopPurchasableManager.Instance.OnAbilityLevelPurchased;
		PurchaseButton.PurchaseFailureReason refusal = PurchaseButton.PurchaseFailureReason.NONE;
		button.PurchaseFailedHandler = (failed, reason) => refusal = reason;
		button.SetCost(new Cost(150, 0, null));

		DashApplication.SetCoins(200);
		button.Purchase();
		Assert.Equal(50, WalletManager.Instance.CoinBalance);
		Assert.Equal(level + 1, SkillUpgrades.instance.GetLevel(ability));

		// 50 coins don't cover 150: the purchase is refused and nothing is spent or granted.
		button.Purchase();
		Assert.Equal(PurchaseButton.PurchaseFailureReason.NOT_ENOUGH_COINS, refusal);
		Assert.Equal(50, WalletManager.Instance.CoinBalance);
		Assert.Equal(level + 1, SkillUpgrades.instance.GetLevel(ability));
	}
	[Fact]
	public void BuyingAGliderSpendsItsCataloguePriceAndSavesItOrIsRefusedForWantOfCoins()
	{
		Reload();
		new PriceCatalogue().Start();
		int blossum = DashApplication.gameData.Gliders["Blossum"].characterId;
		PopUpGOAbstract popup = GuiManager.InitializeAndOpenPopUp(typeof(GliderSelectGOPopup), false, false, "Blossum");
		PurchaseButton button = popup.transform.Find("purchaseButton").GetComponent<PurchaseButton>();
		PurchaseButton.PurchaseFailureReason refusal = PurchaseButton.PurchaseFailureReason.NONE;
		button.PurchaseFailedHandler = (failed, reason) => refusal = reason;

		// The catalogue prices Blossum at 1500 coins: 1000 fall short, and nothing is spent or granted.
		DashApplication.SetCoins(1000);
		button.Purchase();
		Assert.Equal(PurchaseButton.PurchaseFailureReason.NOT_ENOUGH_COINS, refusal);
		Assert.Equal(1000, WalletManager.Instance.CoinBalance);
		Assert.Equal(PersistentDataManager.FALSE, PlayerInfo.Instance.ownedCharactersArray[blossum]);

		DashApplication.SetCoins(1600);
		button.Purchase();
		Assert.Equal(100, WalletManager.Instance.CoinBalance);
		Assert.False(popup.transform.Find("purchaseButtonRoot").gameObject.activeSelf);

		// The save read back on a new start holds the glider.
		Reload();
		Assert.Equal(PersistentDataManager.TRUE, PlayerInfo.Instance.ownedCharactersArray[blossum]);
		Assert.Equal(100, PlayerInfo.Instance.coinBalance);
	}

	[Fact]
	public void TappingARidersPerkInThePerkListOpensThePerksWindowOnThatRider()
	{
		StartGame();
		new GameObject("PanelManager").AddComponent<F_PanelManager>();
		VisualPerkPopulator list = ((GameObject)Object.Instantiate(Resources.Load("VisualPerkPopulator"))).GetComponent<VisualPerkPopulator>();
		CharacterPerkDefinition billy = PerkInterface.GetAllPerksProcessed().Find(perk => perk.character.name == "Billy");

		list.ContainerTapped(billy, null);

		PerksGOPopup window = Object.FindObjectOfType<PerksGOPopup>();
		Assert.Equal("Every coin counts double", window.transform.Find("perkDescription").GetComponent<TextMeshPlus>().text);
		F_PanelManager.Instance.ClosePopup();
		StandInLoop.RunFrame();
		Assert.Null(Object.FindObjectOfType<PerksGOPopup>());
	}

	/// <summary>
	/// A start's load of the save in this test's folder.
	/// </summary>
	private static void Reload()
	{
		PersistentDataManager.Clear();
		ForgetSave();
		PersistentDataManager.Load();
	}
}
