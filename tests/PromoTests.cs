using UnityEngine;
using Xunit;

public class PromoTests : StandInTest
{
	[Fact]
	public void APromoIsChosenOnlyWhileEveryOneOfItsFiltersPasses()
	{
		StartGame();
		PromoSystem promos = PromoSystem.Instance;
		PriceCatalogue.CurrencyEntry coins = PriceCatalogue.GetCurrencyEntry("spdash.coins.500");

		// The shipped coin sale (x1.5) shows in the shop only; the story promo waits on the map for
		// the sale's flag.
		promos.EvaluateForPlacement("map");
		Assert.Equal(500, coins.amount);
		Assert.Equal(0, GuiManager.Instance.PopUpBeingShownCount);

		promos.EvaluateForPlacement("shop");
		Assert.Equal(750, coins.amount);

		promos.EvaluateForPlacement("map");
		Assert.Equal(500, coins.amount);
		Assert.Equal(1, GuiManager.Instance.PopUpBeingShownCount);
	}

	[Fact]
	public void TheShopAndTheMapShowTheirOwnPromos()
	{
		StartGame();
		PriceCatalogue.CurrencyEntry coins = PriceCatalogue.GetCurrencyEntry("spdash.coins.500");

		// The opened shop shows the coin sale.
		GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
		Assert.Equal(750, coins.amount);

		// The world map ends it, and offers the story that the sale's flag opens.
		F_StateManager.self.SwitchScreen("WorldDrumScreen");
		StandInLoop.RunFrames(2);
		Assert.Equal(500, coins.amount);
		Assert.NotNull(Object.FindObjectOfType<CharacterStoryLockedScreen>());
	}
}
