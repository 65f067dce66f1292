/// <summary>
/// The run's scores by kind; the complete score is the run's score.
/// </summary>
public class ScoreGameLogic
{
	public enum ScoreValues
	{
		SCORE_COMPLETE
	}

	public static readonly ScoreGameLogic instance = new ScoreGameLogic();

	public int GetScore(ScoreValues scoreValue)
	{
		return RunInfo.score;
	}
}
