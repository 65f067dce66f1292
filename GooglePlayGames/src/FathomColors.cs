using UnityEngine;

/// <summary>
/// The game's colours. ACT_INPUT_COLORS holds the colour of each team by id, with no team at 0.
/// </summary>
public static class FathomColors
{
	public static readonly Color[] ACT_INPUT_COLORS =
	{
		Color.white,
		new Color(0.91f, 0.30f, 0.24f),
		new Color(0.18f, 0.80f, 0.44f),
		new Color(0.20f, 0.60f, 0.86f)
	};
}
