/// <summary>
/// Where art is found: the art folder under Resources, and the name of the user's art source that
/// textures are loaded from.
/// </summary>
public static class CoreDefinitions
{
	public const string ART_DIRECTORY = "Art/";
	public const string USER = "user";
}
