/// <summary>
/// Cross promotion holds back while a store purchase is under way.
/// </summary>
public static class CrossPromotionManager
{
	public static bool IsPurchasing;
}
