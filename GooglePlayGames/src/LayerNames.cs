/// <summary>
/// The render layers, by number.
/// </summary>
public static class LayerNames
{
	/// <summary>
	/// The layer menus and popups are drawn on.
	/// </summary>
	public const int MENU_LAYER = 5;
}
