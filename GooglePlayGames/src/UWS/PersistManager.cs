global using UWS_PersistManager = UWS.PersistManager;

namespace UWS
{
	/// <summary>
	/// Keeps the UWS player's state on the device: the abilities, and the save.
	/// </summary>
	public class PersistManager
	{
		public static readonly PersistManager Instance = new PersistManager();

		public AbilityManager AbilityManager = new AbilityManager();
		public PurchaseManager PurchaseManager = new PurchaseManager();

		/// <summary>
		/// Writes the player's save to the device.
		/// </summary>
		public void SaveData()
		{
			PersistentDataManager.Save();
		}

		/// <summary>
		/// Saves the player's currencies, which are part of the player's save.
		/// </summary>
		public static void SaveCurrency()
		{
			Instance.SaveData();
		}
	}
}
