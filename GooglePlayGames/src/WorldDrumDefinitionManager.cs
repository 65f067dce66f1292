/// <summary>
/// The world drum's sector definitions in drum order, as MapNodeGraph loaded them, looked up by
/// sector id.
/// </summary>
public class WorldDrumDefinitionManager
{
	public static readonly WorldDrumDefinitionManager Instance = new WorldDrumDefinitionManager();

	public SectorDefinition[] sectorDefinitionArray;

	/// <summary>
	/// Null until the map has loaded.
	/// </summary>
	public SectorDefinition[] SectorDefinition
	{
		get { return sectorDefinitionArray; }
	}

	/// <summary>
	/// The sector with that id, or null when there is none.
	/// </summary>
	public SectorDefinition GetSectorDefinition(string sectorId)
	{
		return System.Array.Find(sectorDefinitionArray, sector => sector.sectorId == sectorId);
	}
}
