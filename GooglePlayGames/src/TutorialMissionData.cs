/*
 * Describes one tutorial step read from a JSON node. It holds the stat and value that complete the
 * step, its text and sprite ids, and flags to pause or resume the game along with an event to
 * send. It also holds where its window and pointer hand sit, and the missions it needs first or
 * depends on. GeneralMissionManager wraps a step in a MissionData to track it, and uses
 * preRequisiteMission and dependentMission to decide which steps open and close.
 */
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
		missionId = jsonData["missionId"];
		descriptionStringId = jsonData["descriptionStringId"];
		statId = jsonData["statId"];
		// Reads 0 when the key is missing.
		statValue = jsonData["statValue"].AsFloat;
		statParameter = jsonData["statParameter"];
		spriteCollection = jsonData["spriteCollection"];
		spriteID = jsonData["spriteID"];
		extraInfoStringID = jsonData["extraInfoStringID"];
		pauseGame = jsonData["pauseGame"].AsBool;
		resumeGame = jsonData["resumeGame"].AsBool;
		dispatchEvent = jsonData["dispatchEvent"];

		window_x_pos = jsonData["window_x_pos"].AsFloat;
		window_y_pos = jsonData["window_y_pos"].AsFloat;

		showHandPointer = jsonData["showHandPointer"].AsBool;
		hand_X_Pos = jsonData["hand_X_Pos"].AsFloat;
		hand_Y_Pos = jsonData["hand_Y_Pos"].AsFloat;
		hand_Z_Pos = jsonData["hand_Z_Pos"].AsFloat;
		// Parsed only when the key exists; otherwise the field keeps the enum's default.
		// Enum.Parse throws on a name that is not a member.
		if (jsonData["hand_justification"] != null)
		{
			hand_justification = (TutorialPointer.PointerHand)System.Enum.Parse(typeof(TutorialPointer.PointerHand), jsonData["hand_justification"]);
		}
		dependentMission = jsonData["dependentMission"];
		// Null when absent. ActivateTutorialMissions treats a null prerequisite as already met.
		preRequisiteMission = jsonData["preRequisiteMission"];
		if (jsonData["hand_anchor"] != null)
		{
			// Same rule as hand_justification: skipped when absent, and a name that is not a
			// member throws.
			hand_anchor = (tk2dBaseSprite.Anchor)System.Enum.Parse(typeof(tk2dBaseSprite.Anchor), jsonData["hand_anchor"]);
		}
		flowPrefab = jsonData["flowPrefab"];
    }
}
