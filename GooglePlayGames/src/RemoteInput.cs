/// <summary>
/// Marks a racer steered by another peer: its input arrives over the network, not from this device.
/// </summary>
public class RemoteInput : BaseMonoBehaviour
{
}
