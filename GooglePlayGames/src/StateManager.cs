/// <summary>
/// The run's state that outlasts a crash: how many invincible revives are left.
/// </summary>
public class StateManager : SingletonManager<StateManager>
{
	public int invincibleReviveRevivesRemaining;

	/// <summary>
	/// Values shared through the cloud save.
	/// </summary>
	public static readonly CloudData SharedCloudData = new CloudData();

	/// <summary>
	/// The screen being played: the game scene, when one is loaded.
	/// </summary>
	public UnityEngine.MonoBehaviour CurrentScreen
	{
		get { return FindObjectOfType<TetraGameScene>(); }
	}

	/// <summary>
	/// True while a run is in progress.
	/// </summary>
	public bool IsCurrentScreenPlaying()
	{
		return GameState.Instance.CurrentEventState == GameState.IN_PROGRESS;
	}

	/// <summary>
	/// The text posted with a shared score: the run's score in the share_score_text string.
	/// </summary>
	public string GetShareScoreText()
	{
		return Localize.Get("share_score_text", RunInfo.score);
	}
}
