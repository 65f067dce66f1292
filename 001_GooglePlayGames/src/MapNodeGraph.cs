using FullSerializer;
using System.Collections.Generic;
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
    }

    private void CreateOrderedSectorList()
    {
    }

    private void ParseMapData(string assetText, bool append)
    {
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
