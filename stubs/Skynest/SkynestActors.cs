// Stand-in for the Skynest SDK's actor messaging types: the actor proxy and the base of the game's requests.
public class SkynestActorProxy
{
	public class Message
	{
	}

	public enum Permission
	{
	}
}

public abstract class SkynestActorRequest
{
	protected delegate void UnmanagedRequestHandler(int skynestActorProxyHandle, int requestHandle, string result);
	protected delegate void UnmanagedRequestErrorHandler(int skynestActorProxyHandle, int requestHandle, int error);

	protected SkynestActorRequest(SkynestActorProxy actor)
	{
	}

	protected abstract void _StartRequest();
}
