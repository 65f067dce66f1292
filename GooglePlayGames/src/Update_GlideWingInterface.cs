/// <summary>
/// The glider screen's record of upgrade levels. No screen of this build shows it, so a change
/// told to it is dropped.
/// </summary>
public static class Update_GlideWingInterface
{
	public static void UpgradeGliderLevel(string glidewingName, string upgradeType, string level)
	{
	}
}
