/// <summary>
/// App-wide switches. The old school music is never switched on in this build.
/// </summary>
public static class AppUtils
{
	public static bool IsOldSchoolMusic()
	{
		return false;
	}
}
