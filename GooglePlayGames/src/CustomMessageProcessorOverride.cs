/// <summary>
/// Logs every custom packet it receives as an unhandled error, naming its type.
/// </summary>
public class CustomMessageProcessorOverride : iCustomMessageProcessor {

	public void ProcessCustomMessage (string packetType, params object[] parameters){
		
		switch(packetType)
		{
		default:
		UnityEngine.Debug.LogError("PacketType: " + packetType + " is unhandled");
		break;
			
		}
	}

}
