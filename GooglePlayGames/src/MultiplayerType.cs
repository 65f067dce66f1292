/// <summary>
/// The kind of multiplayer match NetManager starts: over the local Wi-Fi or over Bluetooth.
/// </summary>
public enum MultiplayerType
{
	WiFi,
	Bluetooth
}
