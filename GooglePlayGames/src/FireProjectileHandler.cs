/// <summary>
/// The projectile launcher's event: the HUD's fire button is shown.
/// </summary>
public static class FireProjectileHandler
{
	public const string SHOW_HUD_UI = "fireProjectileShowHudUi";
}
