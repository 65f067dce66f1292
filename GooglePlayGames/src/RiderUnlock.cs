/// <summary>
/// A rider the player can unlock, by id.
/// </summary>
public class RiderUnlock
{
	public string Id;

	public string ItemId
	{
		get { return Id; }
	}

	public Rider GetItem()
	{
		return new Rider(Id);
	}
}
