/// <summary>
/// The boost meter's events: a gate boost starting, ending, and about to end.
/// </summary>
public static class BoostMeterUI
{
	public const string BOOST_SYSTEM_STARTED = "boostSystemStarted";
	public const string BOOST_SYSTEM_ENDED = "boostSystemEnded";
	public const string WARN_BOOSTING_ENDING = "warnBoostingEnding";
}
