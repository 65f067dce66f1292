/// <summary>
/// Colours of the HUD, as 0xRRGGBB numbers.
/// </summary>
public static class ColorConstants
{
	public const int hudPurpleBlue = 0x6A5ACD;
	public const int hudFrequency = 0x40E0D0;
}
