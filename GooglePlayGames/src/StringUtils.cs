using UnityEngine;

/// <summary>
/// Text helpers.
/// </summary>
public static class StringUtils
{
	/// <summary>
	/// The colour as rich text writes it, "#RRGGBB": white gives "#FFFFFF".
	/// </summary>
	public static string CreateColorInHexadecimalFormat(Color color)
	{
		return string.Format("#{0:X2}{1:X2}{2:X2}", Mathf.RoundToInt(color.r * 255f), Mathf.RoundToInt(color.g * 255f), Mathf.RoundToInt(color.b * 255f));
	}
}
