using FullSerializer;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
/// <summary>
/// Implements both F_EventListener and ILoadable, so it has to satisfy the listener contract and
/// the loader contract together.
/// </summary>
public class MapNodeGraph : F_EventListener, ILoadable
{
    public const string MAPNODES_LOADCOMPLETE = "MapLoadComplete";
    public const string MAPNODES_OVERLAYLOADCOMPLETE = "MapOverlayLoadComplete";
    private const string MAPGRAPH_ASSETNAME = "map";
    private const string MAP_OVERLAY = "map_overlay";
    private const string LEVELS_KEY = "levels";
    private const string SECTOR_KEY = "sector";
    private const string AITUNING_KEY = "aiTuning";
    private const string DISCOUNT_RIDERS_KEY = "discountRiders";
    private static MapNodeGraph instance = null;
    /// <summary>
    /// Sectors and map nodes are looked up by string key. Duplicate keys cannot coexist in a
    /// Dictionary.
    /// </summary>
    private Dictionary<string, SectorDefinition> sectorData;
    private Dictionary<string, MapNodeDefinition> mapNodeData;
    /// <summary>
    /// Dictionary enumeration order is not defined, so any code that needs sectors in sequence must
    /// read this list, not sectorData.
    /// </summary>
    private List<SectorDefinition> orderedSectorData;
    private LoadResponse loadResponse;
    /// <summary>
    /// When only loadComplete is passed, this reports success with an empty message.
    /// </summary>
    public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
    {
        loadResponse = new LoadResponse();
        loadResponse.singleton = this;
        loadResponse.NotifyOfCompletion(loadComplete, success, message);
    }

    /// <summary>
    /// Reads the map asset, hands its sectors in drum order to WorldDrumDefinitionManager, then
    /// answers GameManager.
    /// </summary>
    public void Start()
    {
        instance = this;
        ParseMapData((Resources.Load(MAPGRAPH_ASSETNAME) as TextAsset).text, false);
        CreateOrderedSectorList();
        SetLoadResponse(true, true, GetType().Name + ": " + orderedSectorData.Count + " sectors, " + mapNodeData.Count + " nodes");
    }

    /// <summary>
    /// Sectors are ordered by their numeric id, "1" first.
    /// </summary>
    private void CreateOrderedSectorList()
    {
        orderedSectorData = new List<SectorDefinition>(sectorData.Values);
        orderedSectorData.Sort((a, b) => int.Parse(a.sectorId).CompareTo(int.Parse(b.sectorId)));
        WorldDrumDefinitionManager.Instance.sectorDefinitionArray = orderedSectorData.ToArray();
    }

    /// <summary>
    /// The levels list defines the nodes by name; each sector lists its nodes' names in order.
    /// Appending keeps what an earlier asset defined.
    /// </summary>
    private void ParseMapData(string assetText, bool append)
    {
        if (!append)
        {
            sectorData = new Dictionary<string, SectorDefinition>();
            mapNodeData = new Dictionary<string, MapNodeDefinition>();
        }
        JSONNode root = JSON.Parse(assetText);
        foreach (JSONNode levelNode in root[LEVELS_KEY].AsArray)
        {
            MapNodeDefinition node = new MapNodeDefinition();
            node.name = levelNode["name"];
            node.gateAssetPath = levelNode["gateAssetPath"];
            node.prequisiteStoryComplete = levelNode["prequisiteStoryComplete"];
            node.ChallengeSet = new ChallengeSet();
            node.ChallengeSet.Id = levelNode["challengeSet"];
            mapNodeData[node.name] = node;
        }
        foreach (JSONNode sectorNode in root[SECTOR_KEY].AsArray)
        {
            SectorDefinition sector = new SectorDefinition();
            sector.sectorId = sectorNode["sectorId"];
            sector.sectorName = sectorNode["sectorName"];
            sector.displayName = sectorNode["displayName"];
            JSONArray nodeNames = sectorNode["nodes"].AsArray;
            sector.nodeDefs = new MapNodeDefinition[nodeNames.Count];
            for (int i = 0; i < nodeNames.Count; i++)
            {
                sector.nodeDefs[i] = mapNodeData[nodeNames[i]];
            }
            sectorData[sector.sectorId] = sector;
        }
    }

    private void OnMissionComplete(EventParamsInfo epi)
    {
    }

    private void OnMissionSetComplete(EventParamsInfo epi)
    {
    }

    public void DebugCompleteNode(MapNodeDefinition mapNode)
    {
    }

    public void AcknowledgeMapNodeAvailability(MapNodeDefinition mapNode)
    {
    }
}
