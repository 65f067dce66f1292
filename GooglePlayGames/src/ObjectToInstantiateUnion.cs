/// <summary>
/// The name of an object a peer asked to instantiate over the network.
/// </summary>
public class ObjectToInstantiateUnion
{
	public string ObjectName;
}
