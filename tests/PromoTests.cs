using UnityEngine;
using Xunit;

public class PromoTests : StandInTest
{
	[Fact]
	public void APromoIsChosenOnlyWhileEveryOneOfItsFiltersPasses()
	{
		PersistentDataManager.Load();
		new PriceCatalogue().Start();
		PromoSystem promos = PromoSystem.Instance;
		StandInLoop.RunFrames(1);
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
}
