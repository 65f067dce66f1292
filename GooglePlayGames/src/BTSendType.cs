/// <summary>
/// How a Bluetooth message is sent: reliably, or unreliably for frequent state such as transforms.
/// </summary>
public enum BTSendType
{
	Reliable,
	Unreliable
}
