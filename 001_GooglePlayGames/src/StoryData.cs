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
    }

    public StoryData(JSONNode jsonData)
    {
    }
	
	private void ReadStoryDataCommonToAllMissions(JSONNode jsonData)
	{
	}
}
