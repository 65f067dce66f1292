using UnityEngine;
using System.Collections.Generic;

public class BeatManager : SingletonManager<BeatManager>, F_EventListener
{
	//------------------------------------------------
	public const string NEWBEAT_EVENT = "NewBeat";
	
	private ZoneSpawner zoneSpawner;
	
	//------------------------------------------------
	public BeatContainer[] timeBeats;
	/// <summary>
	/// Static and null at start. SetBeatLockState writes into it, so it must exist before the first
	/// call or that call throws.
	/// </summary>
	static Dictionary<string, bool> lockedBeats = null;
	private float gameTimer;
	
	private Zone CurrentZone;

	private List<Zone> zones;
	private BeatType currentTimeBeat;
	private BeatType currentScoreBeat;
	private int currentTimeBeatIndex;
	private int currentScoreBeatIndex;
	private int multiplier = 0;
	private int multiplierCount = 0;
	private RegularZoneType previousZoneType;
	private GameManager gameManager;
	private bool waiting = true;
	private bool SpawnerReady;
	
	private Dictionary<string,List<int>> beatZones;
	private System.Random randObj;

	//------------------------------------------------
	protected override void Awake() 
	{
	}
	//------------------------------------------------
	protected override void Start() 
	{
	}
	//------------------------------------------------
	public void ScrollStarted(EventParamsInfo epi)
	{
	}
	//-----------------------------------------------
	static public void SetBeatLockState(BeatType beatType, bool locked) 
	{
		// The stored value is the inverse of locked. The key is the enum's description, so beat
		// types sharing a description share one entry. The indexer adds a missing key.
		if(locked)
		{
			// Enable special beat types
			lockedBeats[EnumHelper.GetDescription(beatType)] = false;
		}
		else
		{
			// Disable special beat types
			lockedBeats[EnumHelper.GetDescription(beatType)] = true;
		}
	}
	
	//------------------------------------------------
	private void Update() 
	{
	}
	
	//------------------------------------------------
	private struct ArtDesignPair
	{
		public GameObject art;
		public GameObject design;
	}
	
	//------------------------------------------------
	// Plays effects and tells the track conductor to move onto the next
	// zone
	public void NextTile()
	{

	}
	
	//------------------------------------------------
	[System.Serializable]
	public class BeatContainer
	{
		public float time;
		public BeatType beatType; 
	}
}
