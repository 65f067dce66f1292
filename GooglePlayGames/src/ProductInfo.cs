/// <summary>
/// The event's product settings: storeTrackId names the deals track of the store itself, none
/// until set.
/// </summary>
public class ProductInfo
{
	public string storeTrackId;
}
