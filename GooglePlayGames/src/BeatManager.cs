/*
 * Drives the track forward on a timed beat list. Once scrolling starts, Update advances gameTimer,
 * and for each beat whose time has passed it broadcasts NEWBEAT_EVENT and calls NextTile, which
 * loads another zone through the ZoneSpawner on the same object. Start reads the tileset's zone
 * list and indexes the zones by the beat types they are marked for, so NextTile can pick a zone
 * that matches the current beat. A static table, shared by every instance, lets SetBeatLockState
 * switch beat types off; Update passes over beats of a switched-off type without counting them or
 * changing zone.
 */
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
	/// Created by the first Awake and kept across instances, so SetBeatLockState needs an Awake to
	/// have run first. Update reads each stored value as "skip this beat type".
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
	
	/// <summary>
	/// Maps a beat type description to the indices, in zones, of the zones flagged for it. A zone
	/// flagged for several types is listed under each of them.
	/// </summary>
	private Dictionary<string,List<int>> beatZones;
	private System.Random randObj;

	//------------------------------------------------
	protected override void Awake() 
	{
		base.Awake();
		if(lockedBeats == null)
		{
			lockedBeats = new Dictionary<string, bool>();
		}
		beatZones = new Dictionary<string, List<int>>();
		randObj = new System.Random();
		F_Event.RegisterEventListener(SplineMover.START_SCROLL, this, ScrollStarted);
	}
	//------------------------------------------------
	protected override void Start() 
	{
		base.Start();
		gameManager = GameManager.Instance;
		zoneSpawner = GetComponent<ZoneSpawner>();
		SpawnerReady = zoneSpawner != null;
		if(!SpawnerReady)
		{
			return;
		}

		// The zones of the zone spawner's tileset, and for each beat the zones made for it.
		float fogDensity = 0f;
		int forceStartIndex = 0;
		List<int> forceStartIndices = null;
		TextAsset zonelist = Resources.Load<TextAsset>("ZoneLists/Tileset" + zoneSpawner.tileSetNameCapitalized + "_zones");
		zones = zonelist == null ? new List<Zone>() : Data.LoadListFromString<Zone>(zonelist.text, ref fogDensity, ref forceStartIndex, ref forceStartIndices);
		for(int i = 0; i < zones.Count; i++)
		{
			if(zones[i].beatTypes == null)
			{
				continue;
			}
			foreach(KeyValuePair<string, bool> beat in zones[i].beatTypes)
			{
				if(!beat.Value)
				{
					continue;
				}
				if(!beatZones.ContainsKey(beat.Key))
				{
					beatZones[beat.Key] = new List<int>();
				}
				beatZones[beat.Key].Add(i);
			}
		}
		CurrentZone = zones.Count > 0 ? zones[0] : null;
	}
	//------------------------------------------------
	public void ScrollStarted(EventParamsInfo epi)
	{
		waiting = false;
		gameTimer = 0f;
		currentTimeBeatIndex = 0;
		currentScoreBeatIndex = 0;
		multiplier = 0;
		multiplierCount = 0;
	}
	//-----------------------------------------------
	static public void SetBeatLockState(BeatType beatType, bool locked) 
	{
		// Passing locked true stores false, and passing locked false stores true; Update skips a
		// beat type only when its stored value is true.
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
		if(waiting || timeBeats == null)
		{
			return;
		}

		// Each beat whose time has come moves the track on, unless its kind is switched off.
		gameTimer += Time.deltaTime;
		// The loop stops at the first beat that is not yet due, so timeBeats must be in ascending
		// time. One frame can fire several beats: with times 1.0 and 1.2, a frame that brings
		// gameTimer to 1.25 fires both.
		while(currentTimeBeatIndex < timeBeats.Length && gameTimer >= timeBeats[currentTimeBeatIndex].time)
		{
			currentTimeBeat = timeBeats[currentTimeBeatIndex].beatType;
			// The index moves on before the skip check, so a switched-off beat is passed over for
			// good and not retried.
			currentTimeBeatIndex++;
			bool disabled;
			if(lockedBeats.TryGetValue(EnumHelper.GetDescription(currentTimeBeat), out disabled) && disabled)
			{
				continue;
			}
			multiplierCount++;
			F_Event.DispatchEvent(NEWBEAT_EVENT, new EventParamsInfo(currentTimeBeat));
			NextTile();
		}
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
		if(!SpawnerReady || zones == null || zones.Count == 0)
		{
			return;
		}

		// A zone made for the beat, at random, or else the zone after the current one.
		List<int> forBeat;
		int next;
		if(beatZones.TryGetValue(EnumHelper.GetDescription(currentTimeBeat), out forBeat) && forBeat.Count > 0)
		{
			next = forBeat[randObj.Next(forBeat.Count)];
		}
		else
		{
			// IndexOf gives -1 when CurrentZone is null, so the walk starts at zone 0. With three
			// zones and the current one at index 2, the next is (2+1)%3 = 0.
			next = (zones.IndexOf(CurrentZone) + 1) % zones.Count;
		}
		if(CurrentZone != null)
		{
			previousZoneType = CurrentZone.RZoneType;
		}
		CurrentZone = zones[next];
		zoneSpawner.LoadZone(CurrentZone);
	}
	
	//------------------------------------------------
	[System.Serializable]
	public class BeatContainer
	{
		/// <summary>
		/// Seconds after the scroll starts, compared with gameTimer.
		/// </summary>
		public float time;
		public BeatType beatType; 
	}
}
