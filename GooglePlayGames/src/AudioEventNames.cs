/// <summary>
/// The names of the sound events that animations raise.
/// </summary>
public static class AudioEventNames
{
	public const string HudCompleteMissionClicking = "HudCompleteMissionClicking";
	public const string HudCompletePegSpawn = "HudCompletePegSpawn";
}
