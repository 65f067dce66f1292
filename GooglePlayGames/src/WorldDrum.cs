using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class WorldDrum : SingletonManager<WorldDrum>, F_EventListener
{
	// Events
	public const string SECTOR_CHANGED = "sector_changed";
	public const string SECTOR_STARTED_LOADING = "sectorStartedLoading";
	public const string SECTOR_FINISHED_LOADING = "sectorFinishedLoading";
	public const string DRUM_FINISHED_LOADING = "drumFinishedLoading";
		
	// Bundle paths
	private const string BUNDLE_PATH_FORMAT_IOS = "file://{0}/Sectors/{1}.unity3d";
	private const string BUNDLE_PATH_FORMAT_ANDROID = "{0}/Sectors/{1}.unity3d";

	// Scheduler
	private const int SCHEDULER_CHANNEL = 1728341;

	// Loading screen
	private const int PRESENTATION_CHANNEL = 1728342;

	// AssetBundle replacement
	private const int REPLACEMENT_CHANNEL = 1728343;

	public enum DrumRotationType
	{
		NEXT,
		PREVIOUS,
		NONE
	}

	// Geometry constants
	private const float SECTOR_RADIUS = 90f;
	private const float SECTOR_DEGREE_AMOUNT = 45f;
	/// <summary>
	/// Four sector widths: 45 * 4 = 180 degrees.
	/// </summary>
	private const float SECTOR_REPLACE_OFFSET = SECTOR_DEGREE_AMOUNT * 4;
	[SerializeField]
	private Transform worldContainer;
	[SerializeField]
	private GameObject capSector;
	[SerializeField]
	private List<Transform> sectorTransforms;
	[SerializeField]
	private MapNodeTemplate mapNodeTemplate;
	[SerializeField]
	private float rotationBuffer;
	private List<WorldDrumSector> sectors;
	private float accumulatedRotation = 0f;
	private int quartersPassed = 0;
	private int anchorQuarters;
	private DrumRotationType lastRotationType;
	private List<SectorDefinition> sectorList;
	private int sectorListStart;

	// Cached indices
	private int windowBegin = 0;
	private int windowEnd = 0;
	private bool delay = false;

	private bool replacingSector = false;
	private bool replacingAndSorting = false;

	private bool sectorsPopulated = false;

	private int replaceSectorIndex;
	private int displaySectorIndex;
	private int gateSectorIndex;
	private int gateNodeIndex;

	private List<bool> sectorsFinished;

	private int lastDisplayIndex;

	private static Dictionary<string, AssetBundle> loadedBundles = null;


	/// <summary>
	/// Both lists start with one empty slot per sector transform so that FillSectorsAndDisplay can
	/// assign by slot index instead of adding.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		loadedBundles = new Dictionary<string, AssetBundle>();
		
		// prepare sectors
		sectors = new List<WorldDrumSector>();

		sectorsFinished = new List<bool>();
		for(int i = 0; i < sectorTransforms.Count; i++)
		{
			sectors.Add(null);
			sectorsFinished.Add(false);
		}

		// LoadSectorList reads the WorldDrumScreen panel without a null check, so that panel must
		// already be findable when this Awake runs.
		LoadSectorList();

		// Listen for rotation events
		AddEventListeners();
	}

	
	/// <summary>
	/// Only in the editor, every light whose lightmapping mode is not Realtime is switched off.
	/// Builds keep all their lights. The drum then fills its sectors for its screen and loads the
	/// displayed sector's bundle.
	/// </summary>
	protected override void Start()
	{
		if(Application.isEditor)
		{
			Graphics.SetRenderTarget(null);
			Light[] lights = GameObject.FindObjectsOfType(typeof(Light)) as Light[];

			foreach(Light l in lights)
			{
				if(l.lightmapping == LightmappingMode.Realtime)
					continue;
				l.enabled = false;
			}
		}
		FillSectors();
		LoadSectorBundle(displaySectorIndex, SECTOR_RADIUS);
		StartCoroutine(WaitForSectorBundle(CurrentSectorIndex, CurrentDrumSector));
	}

	/// <summary>
	/// Runs once. Later calls do nothing because sectorsPopulated is set, and nothing happens if
	/// the world drum panel isn't found.
	/// </summary>
	public void FillSectors()
	{
		WorldDrumScreen screen = DisplayAsset.Instance.FindPanel<WorldDrumScreen>(ScreenID.WORLD_DRUM);
		
		if(screen != null && !sectorsPopulated)
		{
			int sectorIndex = screen.LastPlayedNodeSectorId();
			int nodeIndex = screen.LastPlayedNodeId();
			
			FillSectorsAndDisplay(sectorIndex, nodeIndex);
		}
	}

	/// <summary>
	/// The window spans two sectors either side of sectorIndex. For example, sectorIndex 3 gives
	/// windowBegin 1 and windowEnd 5, and one sector is built for each sector transform, starting
	/// at windowBegin.
	/// </summary>
	public void FillSectorsAndDisplay(int sectorIndex, int nodeIndex)
	{
		windowBegin = sectorIndex - 2;
		windowEnd = sectorIndex + 2;
		
		// The wrap below corrects by only one list length. With 10 definitions, index -1 reads
		// entry 9 and index 11 reads entry 1, so index must stay within -Count to 2*Count - 1.
		int index = windowBegin;
		
		foreach(Transform t in sectorTransforms)
		{
			// get the index of the sector to instantiate
			SectorDefinition sectorDef;
			int listIndex = index - sectorListStart;

			// going to use some... valid.... but unexpected output from loadSectorList
			// So if it's at the lower bounds, we need to wrap it around to the upper end of list
			if(listIndex < 0)
				sectorDef = sectorList[sectorList.Count + listIndex];

			// if it's at the upper bounds, wrap around to beginning
			else if(listIndex >= sectorList.Count)
				sectorDef = sectorList[listIndex - sectorList.Count];

			// index is valid, proceed like normal.
			else
				sectorDef = sectorList[listIndex];

			// A null definition leaves its slot empty, and the index still advances so later
			// transforms keep their positions.
			if(sectorDef != null)
			{
				GameObject go = Instantiate(mapNodeTemplate.gameObject) as GameObject;
				go.transform.parent = t;
				go.transform.localPosition = new Vector3(0f, 0f, -SECTOR_RADIUS); // this value is just so it isn't at (0,0,0) for readability purposes in the hierarchy panel when not playing
				go.transform.localRotation = Quaternion.identity;
				
				WorldDrumSector s = go.GetComponent<WorldDrumSector>();
				s.Init(sectorDef, mapNodeTemplate);
				// The slot is relative to the window, so the first transform always fills slot 0.
				sectors[index - windowBegin] = s;
			}
			
			index++;
		}
		
		// The gate and replace sectors follow the displayed one. Sector 3 gives gate 4 and replace
		// 5.
		displaySectorIndex = sectorIndex;
		gateSectorIndex = sectorIndex + 1;
		replaceSectorIndex = sectorIndex + 2;
		
		gateNodeIndex = nodeIndex;
		
		lastRotationType = DrumRotationType.NEXT;

		// The node is presented only when the sector's slot also falls inside the slot list.
		// Otherwise the drum angle stays unchanged.
		if(displaySectorIndex - windowBegin > -1 && displaySectorIndex - windowBegin < sectors.Count)
			RotateToPresentNode(sectors[displaySectorIndex - windowBegin], nodeIndex);

		sectorsPopulated = true;
	}

	/// <summary>
	/// Builds one definition per sector transform, using consecutive ids as strings that start two
	/// before the last played sector. Last played 4 with five transforms gives "2" to "6". An entry is
	/// null when no SectorDefinition is loaded or the lookup finds nothing.
	/// </summary>
	private void LoadSectorList()
	{
		sectorList = new List<SectorDefinition>();
		string sectorId;

		WorldDrumScreen screen = DisplayAsset.Instance.FindPanel<WorldDrumScreen>(ScreenID.WORLD_DRUM);
		int lastBundlePlayedSector = screen.LastPlayedNodeSectorId() - 2;
		sectorListStart = lastBundlePlayedSector;
		
		foreach(Transform t in sectorTransforms)
		{
			SectorDefinition sectorDef = null;
			sectorId = lastBundlePlayedSector + "";

			if(WorldDrumDefinitionManager.Instance.SectorDefinition != null)
				sectorDef = DefinitionManager.Instance.GetWorldDrumSectorDef(sectorId);
			
			sectorList.Add(sectorDef);
			
			lastBundlePlayedSector++;
		}
	}

	/// <summary>
	/// On editor and desktop players the shift comes from asin(ScaleWeight / UnscaledRadius) in
	/// degrees, so that ratio must stay within -1..1 or the angle becomes NaN. Other platforms
	/// shift back by one sector.
	/// </summary>
	private void RotateToPresentSector(int sectorDisplayIndex)
	{
		WorldDrumRotation wdr = DisplayAsset.Instance.FindObjectInScreen<WorldDrumRotation>(ScreenID.WORLD_DRUM, "WorldDrumNode");
		
		if(wdr != null)
		{
			float degrees = 0;
			accumulatedRotation = 0;
			
			float platformShift = 0;
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
			{
				platformShift = (float)System.Math.Asin(nguiPanel.ScaleWeight / mapNodeTemplate.UnscaledRadius) * Mathf.Rad2Deg;
			}
			else
			{
				platformShift = -SECTOR_DEGREE_AMOUNT;
			}

			lastRotationType = DrumRotationType.NEXT;
			
			// Sector 3 gives 45 * 2 = 90 degrees, which is 45 in total on mobile after the -45
			// shift.
			degrees = SECTOR_DEGREE_AMOUNT * (sectorDisplayIndex - 1);

			wdr.gameObject.SetActive(false);

			worldContainer.localEulerAngles = new Vector3(0, 0, platformShift + degrees);

			wdr.gameObject.SetActive(true);
		}
		else
		{
			Log.Instance.LogUtil("Unable to find Worlddrum rotation object", Log.LogChannel.INVENTORY);
		}
	}

	/// <summary>
	/// Node 2 sits at angle 0, and each step away from it adds or subtracts
	/// WorldDrumNode.DEGREE_AMOUNT. The accumulated rotation restarts at 0.
	/// </summary>
	private void RotateToPresentNode(WorldDrumSector sector, int nodeDisplayIndex)
	{
		WorldDrumRotation wdr = DisplayAsset.Instance.FindObjectInScreen<WorldDrumRotation>(ScreenID.WORLD_DRUM, "WorldDrumNode");
		
		if(wdr != null)
		{
			float degrees = 0;
			accumulatedRotation = 0;
			
			lastRotationType = DrumRotationType.NEXT;

			degrees = WorldDrumNode.DEGREE_AMOUNT * (nodeDisplayIndex - 2);
			
			wdr.gameObject.SetActive(false);

			worldContainer.localEulerAngles = new Vector3(0, 0, degrees);

			wdr.gameObject.SetActive(true);
		}
		else
		{
			Log.Instance.LogUtil("Unable to find Worlddrum rotation object", Log.LogChannel.INVENTORY);
		}
	}

	public void PresentNodeOverTime(int sectorIndex, int nodeIndex, float degrees)
	{
		int index = sectorIndex - windowBegin;
		// Leaves everything unchanged when the sector is outside the window or not loaded, or when
		// nodeIndex is past its last node.
		if(index < 0 || index >= sectors.Count || sectors[index] == null || nodeIndex >= sectors[index].nodes.Count)
		{
			// Don't present a node that doesn't exist in a sector
			return;
		}

		WorldDrumSector sector = sectors[index];
		
		// If story complete, bring up next sector and present first node
		if(nodeIndex >= (sector.nodes.Count-1))
		{
			// On the last node the drum moves to node 0 of the next sector when that sector is
			// defined. Otherwise it stays on node 0 of the current sector.
			SectorDefinition nextSector = null;

			string nextBundleName = (sectorIndex+1) + "";
			nextSector = DefinitionManager.Instance.GetWorldDrumSectorDef(nextBundleName);

			// if next sector isn't found, then preset the first node of the current sector
			// (you have probably unlocked all the content)
			if(nextSector == null)
			{
				nodeIndex = 0;
			}

			// the player unlocked the next node
			else
			{
				sectorIndex++;
				nodeIndex = 0;
				degrees = SECTOR_DEGREE_AMOUNT;
			}
		}

		int offset = 0;
		switch(lastRotationType)
		{
			case DrumRotationType.NEXT:

				// The delegate captures nodeIndex and sectorIndex after the adjustment above. All
				// three branches queue the same rotation and leave lastRotationType as NEXT.
				rotateQueue.Push(delegate(WorldDrum.DrumRotationType arg)
				{
					RotateToNextSector(arg, nodeIndex, sectorIndex);
				});

				offset = -45;
				displaySectorIndex = sectorIndex;
				gateNodeIndex = nodeIndex;
				break;
			
			case DrumRotationType.PREVIOUS:

				lastRotationType = DrumRotationType.NEXT;

				rotateQueue.Push(delegate(WorldDrum.DrumRotationType arg)
				{
					RotateToNextSector(arg, nodeIndex, sectorIndex);
				});

				offset = -45;
				displaySectorIndex = sectorIndex;
				gateNodeIndex = nodeIndex;
				break;

			case DrumRotationType.NONE:

				lastRotationType = DrumRotationType.NEXT;

				rotateQueue.Push(delegate(WorldDrum.DrumRotationType arg)
				{
					RotateToNextSector(arg, nodeIndex, sectorIndex);
				});
				
				offset = -45;
				displaySectorIndex = sectorIndex;
				gateNodeIndex = nodeIndex;
				break;
		}

		// Waits 2.25 s before the first queued rotation and 1.5 s before each one.
		StartCoroutine(RotateWithDelay(2.25f, 1.5f));
	}

	/// <summary>
	/// The displayed sector must be inside the window, and a bundle named sectorName + "_LightMaps"
	/// must be available from BundleService. The callback runs before this method returns, with the
	/// textures in the order the bundle returns them.
	/// </summary>
	public void LoadLightmaps(WorldDrumScreen.LightmapsLoadedDelegate callback)
	{
		// Since the sectors are already instantiated, this doesn't block the main thread for a noticeable amount of time.
		WorldDrumSector currentSector = sectors[displaySectorIndex - windowBegin];
		AssetBundle lightmapBundle = BundleService.Instance.Get(currentSector.sectorDef.sectorName + "_LightMaps");
		Object[] lightmaps = lightmapBundle.LoadAll(typeof(Texture2D));
		Texture2D[] textures = new Texture2D[lightmaps.Length];
		
		for(int i = 0; i < textures.Length; i++)
		{
			textures[i] = (Texture2D)lightmaps[i];
		}
		
		callback(textures);
	}

	protected virtual void AddEventListeners()
	{
		EventDispatcher.Instance.AddEventListener(EventDispatcher.ROTATION, RotationListener);
	}

	/// <summary>
	/// NEXT destroys the first transform's child, moves every other child down one transform and
	/// leaves the last transform empty for the replacement built in Update. PREVIOUS mirrors this.
	/// Every transform must hold a child, or GetChild(0) throws.
	/// </summary>
	private void SortSectors(DrumRotationType rotateType)
	{
		// reorient sectors
		switch(rotateType)
		{
			case DrumRotationType.NEXT:


				DestroyImmediate(sectorTransforms[0].GetChild(0).gameObject);

				for(int i = 0; i < sectorTransforms.Count - 1; i++)
				{
					sectorTransforms[i].DetachChildren();
					sectorTransforms[i + 1].GetChild(0).parent = sectorTransforms[i];
				}
				sectorTransforms[sectorTransforms.Count - 1].DetachChildren();

				GameObject go = sectors[0] != null ? sectors[0].gameObject : null;
				sectors.RemoveAt(0);
				if(go != null)
					Destroy(go);

				break;

			case DrumRotationType.PREVIOUS:
				
				DestroyImmediate(sectorTransforms[sectorTransforms.Count - 1].GetChild(0).gameObject);

				for(int j = sectorTransforms.Count - 1; j > 0; j--)
				{
					sectorTransforms[j].DetachChildren();
					sectorTransforms[j - 1].GetChild(0).parent = sectorTransforms[j];
				}

				sectorTransforms[0].DetachChildren();
				
				GameObject it = sectors[sectors.Count - 1].gameObject;
				sectors.RemoveAt(sectors.Count - 1);
				Destroy(it);

				break;

			case DrumRotationType.NONE:
				break;
		}
	}

	/// <summary>
	/// The sectors are sorted once the drum has turned three sectors on from where it was filled.
	/// Replacement sectors are built at most once every 5 s. The delay flag is raised before the
	/// coroutine starts, so the following frames skip this block.
	/// </summary>
	private void Update()
	{
		if(!replacingAndSorting && accumulatedRotation >= SECTOR_DEGREE_AMOUNT * (quartersPassed + 3))
		{
			replacingAndSorting = true;
			SortSectors(lastRotationType);
			anchorQuarters = quartersPassed;
		}

		if(replacingSector && !delay)
		{
			int index = 0;

			delay = true;
			StartCoroutine(Delay(() => delay = false, 5.0f));

			SectorDefinition sectorDef = null;

			// Same list index and single-length wrap as in FillSectorsAndDisplay.
			int listIndex = replaceSectorIndex - sectorListStart;
			if(listIndex < 0)
				sectorDef = sectorList[sectorList.Count + listIndex];
		
			else if(listIndex >= sectorList.Count)
				sectorDef = sectorList[listIndex - sectorList.Count];
			
			else
				sectorDef = sectorList[listIndex];

			if(sectorDef != null)
			{
				// figure out where it should go
				Transform t = null;

				// NEXT appends at the last transform as slot 3, and PREVIOUS uses the first
				// transform as slot 0. NONE builds nothing but still uses up the 5 s delay.
				switch(lastRotationType)
				{
					case DrumRotationType.NEXT:
						index = 3;
						t = sectorTransforms[sectorTransforms.Count - 1];
						break;

					case DrumRotationType.PREVIOUS:
						index = 0;
						t = sectorTransforms[0];
						break;

					case DrumRotationType.NONE:
						break;
				}

				if(t != null)
				{
					GameObject go = Instantiate(mapNodeTemplate.gameObject) as GameObject;
					go.transform.parent = t;
					go.transform.localPosition = new Vector3(0f, 0f, -SECTOR_RADIUS); // this value is just so it isn't at (0,0,0) for readability purposes in the hierarchy panel when not playing
					go.transform.localRotation = Quaternion.identity;

					WorldDrumSector s = go.GetComponent<WorldDrumSector>();
					s.Init(sectorDef, mapNodeTemplate);
					if(index == 0)
						sectors.Insert(0, s);
					else
						sectors.Add(s);
					int builtSectorIndex = replaceSectorIndex;
					replaceSectorIndex++;

					// The bundle loaded 0.5 s later is the one of the sector just built, whose
					// index is kept before the field moves on.
					StartCoroutine(Delay(
						delegate()
						{
							LoadSectorBundle(builtSectorIndex, SECTOR_RADIUS);
							StartCoroutine(WaitForSectorBundle(index, s));
						}
					, 0.5f));
				}
			}
		}
	}

	/// <summary>
	/// Deltas are summed without any wrap, and their sign is whatever EventDampener sends.
	/// </summary>
	private void RotationListener(EventParamsInfo epi)
	{
		float delta = (float)epi.GetParam(EventDampener.PARAM_ROTATION_DELTA, typeof(float));
		accumulatedRotation += delta;
	}

	//
	// Coroutines
	// 
	private IEnumerator Delay(System.Action onComplete, float time)
	{
		// Cannot be cancelled. It stops only when Unity stops this behaviour's coroutines.
		yield return new WaitForSeconds(time);
		onComplete();
	}

	/// <summary>
	/// Each queued rotation receives lastRotationType as it is when that rotation is popped.
	/// </summary>
	private IEnumerator RotateWithDelay(float intervalTime, float delayTime)
	{
		yield return new WaitForSeconds(intervalTime);

		while(rotateQueue.Count != 0)
		{
			yield return new WaitForSeconds(delayTime);
			rotateQueue.Pop()(lastRotationType);
		}

		// The gate indices are read only after every queued rotation has run, so they reflect
		// PresentNodeOverTime's latest values.
		MapNodeDefinition lastPlayedNodeDef = DefinitionManager.Instance.GetNode(gateSectorIndex, gateNodeIndex);
		MapNodeSaveData lastPlayedNodeData = MapNodeSaveDataManager.Instance.GetOrCreateSaveData(lastPlayedNodeDef);

		WorldDrumScreen screen = DisplayAsset.Instance.FindPanel<WorldDrumScreen>(ScreenID.WORLD_DRUM);

		// If story complete but last sector unlocked node, just present node
		if(lastPlayedNodeData.status == MapNodeStatus.SOLVED)
		{
			// If player finished first sector unlock begin for Friend Finder
			if(gateSectorIndex == 1)
				FacebookUtils.Instance.SetReadyToPromptFacebook();
		}
		else
		{
			// EVENTS
			Dictionary<string, object> customEventAttributes = new Dictionary<string, object>();
			customEventAttributes.Add(ThunderLoggerEvent.ATTR_STORY_ID, lastPlayedNodeDef.name);

			MiscUtils.LogThunderlogEvent(ThunderlogApiGeneratedManager.Instance.s_played, 
					customEventAttributes, false, new string[]{lastPlayedNodeDef.name}, 
					ImmediateThunderlogPaused, 
						 delegate(CustomEvent cevent, bool send_immediate, string[] attribute_values)
						 {
							ImmediateThunderlogPaused = send_immediate;
							LastStoryUrl = lastPlayedNodeDef.name;
							ThunderlogManager.Instance.LogCustomEvent(cevent, attribute_values);
						});

			if(gateSectorIndex == 1)
			{
				screen.StartCollectableQueue(gateNodeIndex, true);
			}

			else
				screen.StartCollectableQueue(gateNodeIndex, true);
		}
	}

	/// <summary>
	/// Stops the dispatcher from calling RotationListener on a destroyed instance.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.ROTATION, RotationListener);
	}

	/// <summary>
	/// Set once a loaded sector's environment is ready; WorldDrumEnvironment and the screen's
	/// buttons wait for it.
	/// </summary>
	public bool hasEnvFinishedLoadingStory;
	public System.DateTime lastTimeAchievementsOpened;

	[SerializeField]
	private NGUIPanel nguiPanel;

	/// <summary>
	/// Rotations waiting to run, the latest first.
	/// </summary>
	private Stack<System.Action<DrumRotationType>> rotateQueue = new Stack<System.Action<DrumRotationType>>();

	/// <summary>
	/// Whether the last story event logged asked to be sent at once, and that story's name.
	/// </summary>
	public bool ImmediateThunderlogPaused;
	public string LastStoryUrl;

	/// <summary>
	/// The slot of the displayed sector: sector slots start at the window's first sector.
	/// </summary>
	public int CurrentSectorIndex
	{
		get { return displaySectorIndex - windowBegin; }
	}

	public int SectorCount
	{
		get { return sectors.Count; }
	}

	public WorldDrumSector CurrentDrumSector
	{
		get { return sectors[CurrentSectorIndex]; }
	}

	/// <summary>
	/// The sector one slot before the displayed one.
	/// </summary>
	public WorldDrumSector PrevDrumSector
	{
		get { return sectors[CurrentSectorIndex - 1]; }
	}

	public WorldDrumSector SectorAtDisplayIndex(int displayIndex)
	{
		return sectors[displayIndex];
	}

	/// <summary>
	/// Turns the drum to present the node at nodeIndex of the sector at sectorIndex, now the
	/// displayed one, and tells the screens the sector changed.
	/// </summary>
	private void RotateToNextSector(DrumRotationType rotationType, int nodeIndex, int sectorIndex)
	{
		lastRotationType = rotationType;
		displaySectorIndex = sectorIndex;
		worldContainer.localEulerAngles = new Vector3(0, 0, WorldDrumNode.DEGREE_AMOUNT * (nodeIndex - 2));
		EventDispatcher.Instance.DispatchEvent(EventDispatcher.SECTOR_CHANGED, new EventParamsInfo());
	}

	/// <summary>
	/// Loads the bundle of the sector whose id is sectorIndex from the Sectors folder, once.
	/// </summary>
	private void LoadSectorBundle(int sectorIndex, float radius)
	{
		string sectorName = sectorIndex.ToString();
		if(!loadedBundles.ContainsKey(sectorName))
			loadedBundles[sectorName] = new WWW(string.Format(BUNDLE_PATH_FORMAT_IOS, Application.persistentDataPath, sectorName)).assetBundle;
	}

	/// <summary>
	/// Gives the bundle load a frame, then marks the environment ready and tells the screens the
	/// sector has finished loading.
	/// </summary>
	private IEnumerator WaitForSectorBundle(int slot, WorldDrumSector sector)
	{
		yield return null;
		hasEnvFinishedLoadingStory = true;
		EventDispatcher.Instance.DispatchEvent(EventDispatcher.SECTOR_FINISHED_LOADING, new EventParamsInfo());
	}
}
