/// <summary>
/// A network peer of the game: the Wi-Fi peer (FathomPeer) or the Bluetooth one.
/// </summary>
public interface iPeer
{
}
