/// <summary>
/// A behaviour that keeps state of its own which must be dropped when the screens it belongs to
/// are closed.
/// </summary>
public interface ISelfControlledMonoBehaviour
{
	void OnInvalidated();
}
