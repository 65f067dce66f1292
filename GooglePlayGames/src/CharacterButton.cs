/// <summary>
/// The character buttons of the menus; the rider and glider last picked with them are kept.
/// </summary>
public static class CharacterButton
{
	public static RiderDefinition selectedRiderDefinition;

	public static GliderDefinition selectedGliderDefinition;
}
