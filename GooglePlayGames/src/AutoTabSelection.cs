/// <summary>
/// The key under which a window is told which of its tabs to select when it opens.
/// </summary>
public static class AutoTabSelection
{
	public const string KEY = "auto_tab_selection";
}
