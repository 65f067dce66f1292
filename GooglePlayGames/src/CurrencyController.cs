/// <summary>
/// Opens the shop from the currency summary, at the coins, the life crystals or the general
/// section, and closes the popup in front of it first when asked.
/// </summary>
public static class CurrencyController
{
	public static void ClosePopupFirst()
	{
		GuiManager.ClosePopUp(new string[] { ExitButtonResult.BACK.ToString() });
	}

	public static void SpawnCoinShop()
	{
		SpawnShop(ShopMenuScreen.CurrencySection.Coins);
	}

	public static void SpawnLifeCrystalShop()
	{
		SpawnShop(ShopMenuScreen.CurrencySection.Crystals);
	}

	public static void SpawnGeneralShop()
	{
		SpawnShop(ShopMenuScreen.CurrencySection.General);
	}

	private static void SpawnShop(ShopMenuScreen.CurrencySection section)
	{
		ShopMenuScreen.NextShopMenuInstanceStartsAtCurrencySection(section);
		GuiManager.OpenPopUp(typeof(ShopMenuScreen), false);
	}
}
