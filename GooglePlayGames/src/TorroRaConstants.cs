/// <summary>
/// The glider shown first in the glider select popup.
/// </summary>
public static class TorroRaConstants
{
	public const string DEFAULT_GLIDER_CHARACTER = "Kitblade";
}
