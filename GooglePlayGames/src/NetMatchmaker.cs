/// <summary>
/// Pairs players when a peer acts as the server.
/// </summary>
public class NetMatchmaker
{
}
