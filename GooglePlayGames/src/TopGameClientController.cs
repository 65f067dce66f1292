/// <summary>
/// The game client shown over the summary: whether it shows, and the title of the challenge
/// played, the run's track.
/// </summary>
public class TopGameClientController
{
	public static readonly TopGameClientController instance = new TopGameClientController();

	public bool Active = true;

	public void SetActive(bool active)
	{
		Active = active;
	}

	public string GetChallengeTitle()
	{
		return RunInfo.track;
	}
}
