using UnityEngine;

class RacingSectionStart : BaseMonoBehaviour
{
	/// <summary>
	/// Public so other scripts can raise or listen for this event by the same string.
	/// </summary>
	public const string RACESTART_AWAKE = "RACESTART_AWAKE";
	const int MAX_GAME_OBJECTS = 6;
	const string RACE_INTRO_FLAG = "RaceIntro";
	const string RACE_INTRO_FLAG_G = "RaceIntro_G";
	public const string RACE_INTRO_NIS_OVER = "RACE_INTRO_NIS_OVER";
	public const string RACE_INTRO_NIS_START = "RACE_INTRO_NIS_START";
	const float UNLOAD_FADE_TIME = 0.1f;
	
	private GameObject[] go_array;
	
	/// <summary>
	/// Calls base.Start so the base class's startup still runs.
	/// </summary>
	protected override void Start() {
		base.Start();
	}
	
	private void OnTriggerEnter(Collider _collider)
	{
		// The race section begins once, when the player comes into it.
		if (go_array != null || !_collider.CompareTag(DashConstants.PLAYER))
			return;
		SpawnAI();
		// The intro is shown the first time a race is entered; later races start at once.
		if (PlayerPrefs.GetInt(RACE_INTRO_FLAG, 0) == 0)
			StartNISIntro();
		else
			StartRaceMode();
	}
	
	private void SpawnAI()
	{
		// The section's rivals wait under it, switched off, until the race begins.
		AIControl[] racers = GetComponentsInChildren<AIControl>(true);
		go_array = new GameObject[Mathf.Min(racers.Length, MAX_GAME_OBJECTS)];
		for (int i = 0; i < go_array.Length; i++)
		{
			go_array[i] = racers[i].gameObject;
			go_array[i].SetActive(true);
		}
	}
	
	private void StartNISIntro()
	{
		PlayerPrefs.SetInt(RACE_INTRO_FLAG, 1);
		EventManager.Instance.PostEvent(RACE_INTRO_NIS_START);
		EventManager.Instance.PostEvent(NisPlayer.START_NIS);
		// The race starts as the intro fades out.
		Invoke("StartRaceMode", UNLOAD_FADE_TIME);
	}
	
	private void StartRaceMode()
	{
		// Any intro is over now; the rivals race at the glider's base speed.
		EventManager.Instance.PostEvent(RACE_INTRO_NIS_OVER);
		EventManager.Instance.PostEvent(NisPlayer.END_NIS);
		foreach (GameObject racer in go_array)
		{
			SplineMover mover = racer.GetComponent<SplineMover>();
			if (mover != null)
				mover.SetTargetSpeed(TrackGlidewing.FATHOM_SCALE);
		}
		EventManager.Instance.PostEvent(RacingGameManager.START_RACE);
	}
}
