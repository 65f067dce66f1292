/*
 * Holds one story: its ids and texts, a collectable prefab with its spawn chance, an optional
 * required rider, portrait and text ids, a reward and its objective missions. The JSON constructor
 * reads the shared fields first. It then wraps the objectives in a MissionSetData whose only
 * reward is the story's, so each MissionData reaches its story's set through missionSet.
 */
using System.Collections.Generic;
using SimpleJSON;

public class StoryData
{
    /// <summary>
    /// Null marks a story with no required character, the same convention MissionData uses.
    /// </summary>
    public const string NO_REQUIRED_CHARACTER	= null;

	public string setId;
    public string titleId;
    public string descriptionId;
    public string collectablePrefab;
    public float collectableSpawnChance;
	public string requiredCharacterId;
	public string characterPortraitId;
	public string characterTextId;
	public MissionReward reward;
	public List<MissionData> missions;
	
    public StoryData()
    {
        missions = new List<MissionData>();
    }

    public StoryData(JSONNode jsonData)
    {
        // Must run first, because the set built below copies setId, titleId, descriptionId and
        // reward from these fields.
        ReadStoryDataCommonToAllMissions(jsonData);

        // The story's objectives form one set, which carries the story's reward.
        MissionSetData setData = new MissionSetData();
        setData.setId = setId;
        setData.titleId = titleId;
        setData.descriptionId = descriptionId;
        // A one-element array, so a story always has exactly one set reward, even when it is the
        // empty default.
        setData.reward = new MissionReward[] { reward };
        missions = new List<MissionData>();
        foreach (JSONNode missionNode in jsonData["missions"].AsArray)
        {
            missions.Add(new MissionData(missionNode, setData));
        }
        // Assigned after the loop; the story and its set share this one list object.
        setData.missions = missions;
    }
	
	private void ReadStoryDataCommonToAllMissions(JSONNode jsonData)
	{
		setId = jsonData["setId"];
		titleId = jsonData["titleId"];
		descriptionId = jsonData["descriptionId"];
		collectablePrefab = jsonData["collectablePrefab"];
		collectableSpawnChance = jsonData["collectableSpawnChance"].AsFloat;
		requiredCharacterId = jsonData["requiredCharacterId"];
		characterPortraitId = jsonData["characterPortraitId"];
		characterTextId = jsonData["characterTextId"];
		reward = jsonData["reward"] != null ? new MissionReward(jsonData["reward"]) : new MissionReward();
	}
}
