/// <summary>
/// The keys definitions are loaded under from the web.
/// </summary>
public static class WebDefinitionKey
{
	public const string PROMOTION_DEF_KEY = "promotion";
}
