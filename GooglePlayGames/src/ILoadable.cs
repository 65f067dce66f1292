/// <summary>
/// A part that loads at start-up and reports how its load went.
/// </summary>
public interface ILoadable
{
	void SetLoadResponse(bool loadComplete, bool success = true, string message = "");
}
