/// <summary>
/// Whether a click may be taken now; nothing holds clicks back in this build.
/// </summary>
public static class TetraMouseManager
{
	public static bool CanClick = true;
}
