/// <summary>
/// What a purchase button sells, as a popup tags it: the popup the purchase is made from.
/// </summary>
public class ItemDefinition
{
	public string PopupGoTag;
}
