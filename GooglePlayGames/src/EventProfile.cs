/// <summary>
/// The live event's profile.
/// </summary>
public class EventProfile
{
	public readonly ProductInfo product_info = new ProductInfo();
}
