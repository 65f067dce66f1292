/// <summary>
/// The ad definition loaded from the ad server. The server is not reached from this build, so
/// there is none to retrieve.
/// </summary>
public class AdDefinitionManager
{
	public static readonly AdDefinitionManager Instance = new AdDefinitionManager();

	public string RetrieveDefinition()
	{
		return null;
	}
}
