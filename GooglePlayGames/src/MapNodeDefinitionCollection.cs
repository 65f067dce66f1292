/// <summary>
/// The map state kept in the shared cloud data under STATE_KEY: the special event the player
/// opted into.
/// </summary>
public class MapNodeDefinitionCollection
{
	public const string STATE_KEY = "map_node_definitions";

	public SpecialEventData OptInEvent;
}
