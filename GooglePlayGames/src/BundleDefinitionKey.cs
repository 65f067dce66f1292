/// <summary>
/// The key the bundle definitions are loaded under.
/// </summary>
public static class BundleDefinitionKey
{
	public const string BUNDLE_DEF_KEY = "bundles";
}
