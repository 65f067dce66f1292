using SimpleJSON;

//extends from MissionData
public class AchievementData : MissionData
{
	public string postDescriptionId;

	/// <summary>
	/// Has no explicit base call, so MissionData's parameterless constructor runs before this body.
	/// </summary>
	public AchievementData(JSONNode jsonData)
    {
	}
}
