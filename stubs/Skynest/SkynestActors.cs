// Stand-in for the Skynest SDK's actor messaging types: the actor proxy and the base of the game's requests. There
// is no native actor here, so a proxy's native handle is zero.
public class SkynestActorProxy
{
	public class Message
	{
	}

	public enum Permission
	{
	}

	public System.IntPtr NativeHandle
	{
		get { return System.IntPtr.Zero; }
	}
}

public abstract class SkynestActorRequest
{
	protected delegate void UnmanagedRequestHandler(int skynestActorProxyHandle, int requestHandle, string result);
	protected delegate void UnmanagedRequestErrorHandler(int skynestActorProxyHandle, int requestHandle, int error);

	// The actor the request is made for.
	protected readonly SkynestActorProxy m_actor;

	protected SkynestActorRequest(SkynestActorProxy actor)
	{
		m_actor = actor;
	}

	protected abstract void _StartRequest();
}
