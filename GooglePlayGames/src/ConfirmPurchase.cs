/// <summary>
/// Confirms the arena's purchases and rewards into the player's save.
/// </summary>
public class ConfirmPurchase
{
	/// <summary>
	/// Writes the save once the glider has been added to it.
	/// </summary>
	public static void UpdateGliderSave(int gliderId)
	{
		PersistentDataManager.Save();
	}
}
