/// <summary>
/// What the event templates share: the map node picked on the map, and the team the player
/// prefers.
/// </summary>
public static class AbstractEventTemplateController
{
	public static MapNodeDefinition CurrentMapNode;

	public static TeamDefinition PreferredTeam;
}
