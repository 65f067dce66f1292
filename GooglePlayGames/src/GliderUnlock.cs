/// <summary>
/// A glider the player can unlock in the arena, by the glider's key.
/// </summary>
public class GliderUnlock
{
	public string ItemId;

	public Glider GetItem()
	{
		return Glider.FindByKey(ItemId);
	}
}
