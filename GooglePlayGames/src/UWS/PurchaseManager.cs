namespace UWS
{
	/// <summary>
	/// The UWS player's purchases made by the game itself, such as an ability given as a reward.
	/// </summary>
	public class PurchaseManager
	{
		/// <summary>
		/// Gives the player the ability with that item id and saves.
		/// </summary>
		public void MakePurchaseViaScript(int itemId, RewardCurrency currency)
		{
			Ability ability = PersistManager.Instance.AbilityManager.Abilities.Find(item => item.itemId == itemId.ToString());
			ability.Owned = true;
			PersistManager.Instance.SaveData();
		}
	}
}
