/// <summary>
/// Handles the game's own network messages, given to a peer as its custom message processor.
/// </summary>
public interface iCustomMessageProcessor
{
	void ProcessCustomMessage(string packetType, params object[] parameters);
}
