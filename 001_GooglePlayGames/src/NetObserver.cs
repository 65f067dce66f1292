/// <summary>
/// The networked twin of an object: the peers' messages about that object reach it through here.
/// </summary>
public class NetObserver : BaseMonoBehaviour
{
}
