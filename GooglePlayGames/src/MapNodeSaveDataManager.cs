global using MapNodeService = MapNodeSaveDataManager;
using System.Collections.Generic;

/// <summary>
/// The player's progress on each map node, kept by node name; a node not seen yet gets new save
/// data, ready to play. Callers also reach this class as MapNodeService.
/// </summary>
public class MapNodeSaveDataManager
{
	public static readonly MapNodeSaveDataManager Instance = new MapNodeSaveDataManager();

	private readonly Dictionary<string, MapNodeSaveData> saveData = new Dictionary<string, MapNodeSaveData>();

	public MapNodeSaveData GetOrCreateSaveData(MapNodeDefinition nodeDef)
	{
		MapNodeSaveData data;
		if (!saveData.TryGetValue(nodeDef.name, out data))
		{
			data = new MapNodeSaveData();
			saveData[nodeDef.name] = data;
		}
		return data;
	}

	public MapNodeSaveData DefGetSaveData(MapNodeDefinition nodeDef)
	{
		return GetOrCreateSaveData(nodeDef);
	}
}
