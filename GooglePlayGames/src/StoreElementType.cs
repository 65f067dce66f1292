/// <summary>
/// The kinds of store element a deal can target, by the name the deal data uses.
/// </summary>
public enum StoreElementType
{
	crystals
}
