/// <summary>
/// The finish line of a high-score race: the event sent when it is crossed.
/// </summary>
public static class HighScore_FinishLine
{
	public const string FINISH_LINE_EVENT = "highScoreFinishLine";
}
