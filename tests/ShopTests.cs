using UnityEngine;
using Xunit;

public class ShopTests : StandInTest
{
	[Fact]
	public void TheShopListsItsRowsAndARowIsBoughtWithCoinsOrRefusedOrLeftToTheStore()
	{
		StartGame();
		F_StateManager.self.StateList["TitleScreen"].transform.Find("shopButton").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(30);
		ShopMenuScreen shop = Object.FindObjectOfType<ShopMenuScreen>();
		Assert.Equal("Currency", shop.transform.Find("title").GetComponent<LocalizableTextMeshPlus>().text);
		int chestCoins = ChestRewardValues.instance.rewardableCoins;

		// The pack of boxes costs 500 coins: 600 buy it, and the 100 left are refused it and sent
		// to the open shop's coins.
		DashApplication.SetCoins(600);
		F_Button boxes = shop.transform.Find("superPackPurchasables").GetComponentInChildren<ShopPurchasable>().transform.Find("purchaseButton/button").GetComponent<F_Button>();
		boxes.Click();
		Assert.Equal(100, WalletManager.Instance.CoinBalance);
		Assert.Equal(chestCoins + 500, ChestRewardValues.instance.rewardableCoins);

		// The pack's first box waits in the mystery box popup: opened, it drops a common box's
		// item (100 coins or 2 crystals), and the popup closes after showing it.
		int crystals = DashApplication.GetLifeCrystals();
		Object.FindObjectOfType<PopupGoMysteryBox>().GetComponentInChildren<OpenBoxButton>().Open();
		StandInLoop.RunFrames((int)(1.5f / StandInLoop.Step));
		Assert.True(WalletManager.Instance.CoinBalance == 200 || DashApplication.GetLifeCrystals() == crystals + 2);
		Assert.Null(Object.FindObjectOfType<PopupGoMysteryBox>());
		DashApplication.SetCoins(100);

		boxes.Click();
		Assert.Equal(100, WalletManager.Instance.CoinBalance);
		// The open shop goes to its coins; no second shop opens over it.
		Assert.Single(Object.FindObjectsOfType<ShopMenuScreen>());

		// The coin pack is the store's: asked, it stays unpaid.
		shop.transform.Find("coinPurchasables").GetComponentInChildren<ShopPurchasable>().transform.Find("purchaseButton/button").GetComponent<F_Button>().Click();
		StandInLoop.RunFrames(3);
		Assert.Equal(100, WalletManager.Instance.CoinBalance);
		Assert.Equal(chestCoins + 500, ChestRewardValues.instance.rewardableCoins);
	}

	[Fact]
	public void BuyingAGliderSpendsItsCataloguePriceAndSavesItOrIsRefusedForWantOfCoins()
	{
		StartGame();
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
	public void ThePerkListShowsEachRidersPerkAndAnOwnedOnesTapOpensThePerksWindow()
	{
		StartGame();
		VisualPerkPopulator list = ((GameObject)Object.Instantiate(Resources.Load("VisualPerkPopulator"))).GetComponent<VisualPerkPopulator>();
		StandInLoop.RunFrame();
		Transform billy = list.transform.Find("perkRoot/coinHeader/collapsedContainer/source0");
		Assert.Equal("Billy", billy.Find("sourceNameOwned").GetComponent<LocalizableTextMeshPlus>().text);

		// Ryakk's perk is not owned: its tap opens nothing; Billy's opens his perk.
		list.transform.Find("perkRoot/coinHeader/expandedContainer/source1").GetComponent<F_Button>().Click();
		Assert.Null(Object.FindObjectOfType<PerksGOPopup>());
		billy.GetComponent<F_Button>().Click();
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
