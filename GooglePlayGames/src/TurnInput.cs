/// <summary>
/// The player's turn input: the events of a turn click, the event that the racer has left its
/// parked start, and the locks the tutorial puts on each direction.
/// </summary>
public class TurnInput : SingletonManager<TurnInput>
{
	public const string NO_LONGER_PARKED = "noLongerParked";
	public const string TURN_CLICK_LEFT_BEGIN = "turnClickLeftBegin";
	public const string TURN_CLICK_LEFT_END = "turnClickLeftEnd";
	public const string TURN_CLICK_RIGHT_BEGIN = "turnClickRightBegin";
	public const string TURN_CLICK_RIGHT_END = "turnClickRightEnd";

	public static bool TurnLockLeft;
	public static bool TurnLockRight;
}
