/// <summary>
/// The coin counter on screen: it is refreshed from the player's balance, and coins awarded are
/// credited and shown.
/// </summary>
public class UICoinController
{
	public static readonly UICoinController instance = new UICoinController();

	public void UpdateCoinsWindow()
	{
		EventManager.Instance.PostEvent(PurchasableItemsManager.CURRENCY_CHANGE);
	}

	public void DisplayCoinsAwarded(int coins)
	{
		PlayerInfo.Instance.RefreshExpAndCash(coins);
	}
}
