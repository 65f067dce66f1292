using UnityEngine;

/// <summary>
/// The colours of the game's panels: panel text, and the tan text of descriptions.
/// </summary>
public static class ColorScheme
{
	public static readonly Color PANEL_TEXT = Color.white;
	public static readonly Color PANEL_TAN_TEXT = new Color(0.82f, 0.71f, 0.55f);
}
