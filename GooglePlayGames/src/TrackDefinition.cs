/// <summary>
/// A track of the game data: its id and the items placed on it.
/// </summary>
public class TrackDefinition
{
	public string id;
	public string[] items;
}
