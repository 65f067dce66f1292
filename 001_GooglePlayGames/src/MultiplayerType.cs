/// <summary>
/// The kind of multiplayer match NetManager starts.
/// </summary>
public enum MultiplayerType
{
}
