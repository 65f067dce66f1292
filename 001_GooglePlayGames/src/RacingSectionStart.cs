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
	}
	
	private void SpawnAI()
	{
	}
	
	private void StartNISIntro()
	{
	}
	
	private void StartRaceMode()
	{
	}
}
