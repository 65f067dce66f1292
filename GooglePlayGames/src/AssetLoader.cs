/// <summary>
/// Loads the assets objects refer to. Everything is loaded from Resources in this build, so no
/// reference is held back to be set later.
/// </summary>
public static class AssetLoader
{
	/// <summary>
	/// Takes the object, its field and the asset's name to set there once loaded.
	/// </summary>
	public static void SetAssetReferences(object[] references)
	{
	}
}
