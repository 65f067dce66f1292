using SimpleJSON;

public class TutorialMissionData
{
	public string missionId;
	public string descriptionStringId;
	public string statId;
	public float statValue;
	public string statParameter;
	public string spriteCollection;
	public string spriteID;
	public string extraInfoStringID;
	/// <summary>
	/// Unlike MissionData.NULL_STRING, this is an instance field, not a const; both hold null.
	/// </summary>
	public string NULL_STRING = null;
	public bool pauseGame;
	public bool resumeGame;
	public string dispatchEvent;

	public float window_x_pos;
    public float window_y_pos;
	
	public bool showHandPointer;
	public float hand_X_Pos;
	public float hand_Y_Pos;
	public float hand_Z_Pos;

	public TutorialPointer.PointerHand hand_justification;
	public string dependentMission;
	public string preRequisiteMission;
	public tk2dBaseSprite.Anchor hand_anchor;
	/// <summary>
	/// The Resources prefab of the screen flow that the mission's stage shows.
	/// </summary>
	public string flowPrefab;

	public TutorialMissionData()
    {
    }

    public TutorialMissionData(JSONNode jsonData)
    {
    }
}
