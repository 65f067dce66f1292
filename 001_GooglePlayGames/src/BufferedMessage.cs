/// <summary>
/// A message a peer keeps to send again to peers that connect later.
/// </summary>
public class BufferedMessage
{
}
