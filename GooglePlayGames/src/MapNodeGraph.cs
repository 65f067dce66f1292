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
        F_Event.RegisterEventListener(MissionManager<GeneralMissionManager>.Event.MISSION_COMPLETE, this, OnMissionComplete);
        F_Event.RegisterEventListener(GeneralMissionManager.GENERAL_MISSION_SET_COMPLETE, this, OnMissionSetComplete);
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
    /// The levels list defines the nodes by name, with their challenge set's missions and the team
    /// their route is raced for; each sector lists its nodes' names in order. Appending keeps what
    /// an earlier asset defined.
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
            foreach (JSONNode mission in levelNode["missions"].AsArray)
                node.ChallengeSet.Missions.Add(new Mission { Name = mission });
            if (!string.IsNullOrEmpty(levelNode["team"]))
                node.GetRoute().Team = TeamDefinition.GetTeam(levelNode["team"]);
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

    /// <summary>
    /// The graph loaded last.
    /// </summary>
    public static MapNodeGraph Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// A node is complete once the save lists it among the completed map nodes.
    /// </summary>
    public static bool IsNodeComplete(MapNodeDefinition mapNode)
    {
        List<string> completed = PlayerInfo.Instance.completedMapNodes;
        return completed != null && completed.Contains(mapNode.name);
    }

    /// <summary>
    /// A node is open when it needs no story node, or the one it needs is complete.
    /// </summary>
    public static bool IsNodeOpen(MapNodeDefinition mapNode)
    {
        List<string> completed = PlayerInfo.Instance.completedMapNodes;
        return string.IsNullOrEmpty(mapNode.prequisiteStoryComplete) || (completed != null && completed.Contains(mapNode.prequisiteStoryComplete));
    }

    /// <summary>
    /// Whether the player has already seen the node become available.
    /// </summary>
    public static bool IsNodeAcknowledged(MapNodeDefinition mapNode)
    {
        List<string> unlocked = PlayerInfo.Instance.unlockedMapNodes;
        return unlocked != null && unlocked.Contains(mapNode.name);
    }

    /// <summary>
    /// A mission of the node last played is complete: the node is complete once every mission of
    /// its challenge set is.
    /// </summary>
    private void OnMissionComplete(EventParamsInfo epi)
    {
        MapNodeDefinition node = LastPlayedNode();
        if (node == null || node.ChallengeSet == null || node.ChallengeSet.Missions.Count == 0)
        {
            return;
        }
        List<string> completedMissions = PlayerInfo.Instance.completedMissions ?? new List<string>();
        foreach (Mission mission in node.ChallengeSet.Missions)
        {
            if (mission.Name != (string)epi.value && !completedMissions.Contains(mission.Name))
            {
                return;
            }
        }
        CompleteNode(node);
    }

    /// <summary>
    /// The challenge set played has been completed: so is the node it was played at.
    /// </summary>
    private void OnMissionSetComplete(EventParamsInfo epi)
    {
        MapNodeDefinition node = LastPlayedNode();
        if (node != null)
        {
            CompleteNode(node);
        }
    }

    public void DebugCompleteNode(MapNodeDefinition mapNode)
    {
        CompleteNode(mapNode);
    }

    /// <summary>
    /// The player has seen the node open; it is not shown opening again.
    /// </summary>
    public void AcknowledgeMapNodeAvailability(MapNodeDefinition mapNode)
    {
        PlayerInfo player = PlayerInfo.Instance;
        if (player.unlockedMapNodes == null)
        {
            player.unlockedMapNodes = new List<string>();
        }
        if (!player.unlockedMapNodes.Contains(mapNode.name))
        {
            player.unlockedMapNodes.Add(mapNode.name);
            DashApplication.SaveData();
        }
    }

    private MapNodeDefinition LastPlayedNode()
    {
        MapNodeDefinition node = null;
        string name = PersistentDataManager.settings == null ? null : PersistentDataManager.settings.lastPlayedNode;
        if (name != null)
        {
            mapNodeData.TryGetValue(name, out node);
        }
        return node;
    }

    /// <summary>
    /// Saves the node as complete and solved; the node, and each node it opens, is told its status
    /// changed.
    /// </summary>
    private void CompleteNode(MapNodeDefinition mapNode)
    {
        PlayerInfo player = PlayerInfo.Instance;
        if (player.completedMapNodes == null)
        {
            player.completedMapNodes = new List<string>();
        }
        if (!player.completedMapNodes.Contains(mapNode.name))
        {
            player.completedMapNodes.Add(mapNode.name);
        }
        MapNodeSaveDataManager.Instance.GetOrCreateSaveData(mapNode).status = MapNodeStatus.SOLVED;
        DashApplication.SaveData();

        EventDispatcher.Instance.DispatchEvent(EventDispatcher.NODE_STATUS_CHANGED, new EventParamsInfo().Add("nodeDefinition", mapNode));
        foreach (MapNodeDefinition next in mapNodeData.Values)
        {
            if (next.prequisiteStoryComplete == mapNode.name)
            {
                EventDispatcher.Instance.DispatchEvent(MapNodeTemplate.LOCK_STATUS_CHANGED, new EventParamsInfo().Add("nodeDefinition", next));
            }
        }
    }
}
