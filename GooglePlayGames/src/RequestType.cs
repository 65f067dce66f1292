/// <summary>
/// When a request to the UWS server is sent: at once.
/// </summary>
public enum RequestType
{
	IMMEDIATE
}
