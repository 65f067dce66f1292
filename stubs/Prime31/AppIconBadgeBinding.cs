// Stand-in for Prime31's app icon badge binding: there is no icon badge to reset.
public static class AppIconBadgeBinding
{
	public static void _ResetBadge()
	{
	}
}
