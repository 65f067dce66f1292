/// <summary>
/// The key the ad ids are loaded under.
/// </summary>
public static class AdsDefinitionKey
{
	public const string AD_DEF_KEY = "ads";
}
