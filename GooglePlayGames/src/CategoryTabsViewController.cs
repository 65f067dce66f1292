/// <summary>
/// The category tabs of the events screen; enableBackCall says whether their back button may
/// leave the screen.
/// </summary>
public static class CategoryTabsViewController
{
	public static bool enableBackCall = true;
}
