/// <summary>
/// The shop's layout: the gap left after each row.
/// </summary>
public static class ShopConstants
{
	public const float LINE_SPACING = 0.5f;
}
