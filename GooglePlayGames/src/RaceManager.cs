/// <summary>
/// The race's course: its events (its begin and end are GameManager's RACE_START and RACE_END)
/// and the local player's place, 0 being first.
/// </summary>
public class RaceManager : SingletonManager<RaceManager>
{
	public const string RACE_BEGIN_EVENT = GameManager.RACE_START;
	public const string RACE_END_EVENT = GameManager.RACE_END;
	public const string FIELD_FINISHED_EVENT = "fieldFinished";
	public const string SCORES_SUBMITTED_EVENT = "scoresSubmitted";

	public int localPlayerPosition;
}
