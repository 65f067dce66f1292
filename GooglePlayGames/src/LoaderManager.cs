/// <summary>
/// Where an asset is loaded from; USER names the user's own assets.
/// </summary>
public class LoaderManager
{
	public enum LoaderType
	{
		USER
	}
}
