using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class ZoneSpawner : SingletonManager<ZoneSpawner>, F_EventListener {
    #region Members

    // Events
    public delegate void LoadedADPDelegate(ArtDesignPair adp, ArtDesignNamePair adnp);
    private LoadedADPDelegate loadedADP = null;

    // Tile Managers
    private static ArtSpawner       artSpawner      = null;
    private static DesignSpawner    designSpawner   = null;
    private static SplineSpawner    splineSpawner   = null;
    private static ObstacleSpawner  obstacleSpawner = null;
    private static TileDestroyer    tileDestroyer   = null;

    // Members
    public string tileSetName               = "";
    public string tileSetNameCapitalized    = null;
    public bool isDesignLevel;
    public int maxTileCount                 = 5;
    public int maxSplineCount               = 9;

    // Private Members
    private const string ZONENAME_MULTIPLAYER = "Race_01_MULTIPLAYER"; //Always Race_01
    private const string ZONENAME_PREVIEW = "Showcase";

    private TextAsset zonelist  = null;
    private List<Zone> zones    = null;
    private Zone CurrentZone    = null;

    private Transform attachPoint       = null;
    private GameObject tileContainer    = null;
    private float fogDensity            = 0f;

    private List<TileObject> tileObjects        = null;
    private List<GameObject> Tiles              = null;
    internal List<GameObject> InstantiatedTiles = null;

    // Start Index Stuff
    public static string fePickedTileSetName = null;
    public string StartZoneOverride = null;
    private int forceStartIndex = 0;
    private List<int> forceStartIndices = null;
    private int StartIndex = 0;

    // Art Design Pair Stuff
    private bool workingOnZone;
    private GameObject[] unpackedGOs;
    private List<ArtDesignPair> adp;
    private Dictionary<string, int> tileCount;

    // Transition Stuff
    private bool transitioning;

    // Tile Usage
    private bool instantiatingPair;
    private bool unloadingTile = false;

    // Placeholder
    private GameObject placeholder  = null;

    #endregion

    #region Start and destroy
    protected override void Awake()
    {
        if (artSpawner == null)
            artSpawner = this.gameObject.AddComponent<ArtSpawner>();

        if (designSpawner == null)
            designSpawner = this.gameObject.AddComponent<DesignSpawner>();

        if (splineSpawner == null)
            splineSpawner = this.gameObject.AddComponent<SplineSpawner>();

        if (obstacleSpawner == null)
            obstacleSpawner = this.gameObject.AddComponent<ObstacleSpawner>();

        if(tileDestroyer == null)
            tileDestroyer = ScriptableObject.CreateInstance("TileDestroyer") as TileDestroyer;

        // Placeholder Box to Test. Use SetActive. Use for start index
        placeholder = GameObject.Find("StartIndexPlaceHolder");
        placeholder.SetActive(false);

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        artSpawner = null;
        designSpawner = null;
        splineSpawner = null;
        obstacleSpawner = null;
        tileDestroyer = null;

        attachPoint = null;
        tileContainer = null;

        tileObjects = null;
        Tiles = null;
        InstantiatedTiles = null;
    }

    protected override void Start()
    {
        base.Start();

        tileObjects = new List<TileObject>();
        Tiles = new List<GameObject>();
        InstantiatedTiles = new List<GameObject>();

        tileContainer = new GameObject("TileContainer");
        tileContainer.transform.position = new Vector3(0, 0, 0);
        attachPoint = new GameObject("AttachPoint").transform;
        attachPoint.parent = tileContainer.transform;
        attachPoint.position = new Vector3(0, 0, 0);

        tileCount = new Dictionary<string, int>();
        splineSpawner.Init(maxSplineCount, tileDestroyer);

        if (!isDesignLevel)
        {
            if (tileSetName != "")
            {
                tileSetNameCapitalized = char.ToUpper(tileSetName[0]) + tileSetName.Substring(1);
            }
            else
            {
                tileSetName = string.IsNullOrEmpty(fePickedTileSetName) ? "pier" : fePickedTileSetName;
                tileSetNameCapitalized = char.ToUpper(tileSetName[0]) + tileSetName.Substring(1);
            }
            if (tileSetName == "")
            {
                tileSetName = "pier";
                tileSetNameCapitalized = "Pier";
            }
            Data.LoadFromResources("ZoneLists/Tileset" + tileSetNameCapitalized + "_zones.xml", LoadedTilesetZonelist);
            return;
        }

        Data.LoadFromResources("ZoneLists/Designs/" + tileSetName + ".xml", LoadedTilesetZonelist);
	}

    public void Init() { Start(); }

    public void LoadedTilesetZonelist(TextAsset loadedTileset)
    {
        zonelist = loadedTileset as TextAsset;
        zones = Data.LoadListFromString< Zone >(zonelist.text, ref fogDensity, ref forceStartIndex, ref forceStartIndices);

#if UNITY_EDITOR
        if (StartZoneOverride != null && (Application.loadedLevelName == "Level_25") == false)
        {
            SetStartIndex(StartZoneOverride);
        }
        else
#endif
        {
#if UNITY_EDITOR
            int currentLevelIndex = (ProfileManager.Instance.ActiveProfile.DevModeEnabled) ? (int)StateManager.Instance.currentLevelIndex : 0;
#else
            const int currentLevelIndex = 0;
#endif
            if (forceStartIndices != null && currentLevelIndex < forceStartIndices.Count) 
            {
                StartIndex = forceStartIndices[currentLevelIndex];
            }
            else if (forceStartIndex > 0)
            {
                StartIndex = forceStartIndex;
            }
        }
        LoadZone(zones[StartIndex]);
    }

    public void SetStartIndex(string startZoneName)
    {
        int zoneLen = zones.Count;
        for (int i = 0; i < zoneLen; i++)
        {
            Zone z = zones[i];
            string lowerZone = z.zoneName.ToLower();
            if (lowerZone == startZoneName)
            {
                StartIndex = i;
                break;
            }
        }

    }

    #endregion

    #region Zone Loading

    public void LoadZone(Zone currentZone)
    {
        CurrentZone = currentZone;
		fogDensity = 0.2f;
        //Don't create a placeholder for multiplayer (Obstacle) zones.
        if (!CurrentZone.zoneName.Contains(ZONENAME_MULTIPLAYER))
        { 
            if (!CurrentZone.zoneName.Contains(ZONENAME_PREVIEW))
            {
                placeholder.SetActive(true);
                placeholder.transform.Rotate(0, 25, 0);
            } else
            {
                placeholder.SetActive (false);
            }
        }

        artSpawner.LoadArtFromResources(CurrentZone.art, tileSetName);
        designSpawner.LoadDesignFromResources(CurrentZone.design);

        workingOnZone = false;
    }

    private void LoadedADP(ArtDesignPair _loadedADP, ArtDesignNamePair _loadedADNP)
    {
        if (_loadedADNP.art.EndsWith("art_placeholder") ||
            _loadedADNP.design.EndsWith("design_placeholder"))
        {
            return;
        }

        if (loadedADP != null)
        {
            StartCoroutine(LoadDesignAndArt(_loadedADP, _loadedADNP));
        }
        else
            Debug.LogError("loadedADP is null");
    }

    #endregion
	
    #region Trim Tiles
    private void TrimTiles()
    {
        if (ProfileManager.Instance.ActiveProfile.DevModeEnabled && GameState.Instance.baseHovercraft.Heat != HovercraftHeat.NONE)
            return;

        if (InstantiatedTiles.Count > maxTileCount)
        {
            Debug.Log("trim tile count");
            tileDestroyer.Init();
            GameObject oldestTile = InstantiatedTiles[0];
            InstantiatedTiles.RemoveAt(0);
            StartCoroutine(tileDestroyer.ColliderDestroyerVar(oldestTile));
        }
        splineSpawner.TrimTiles();
    }
    #endregion
	
    #region Load Art and Design Combined Coroutine
    private IEnumerator LoadDesignAndArt(ArtDesignPair _adp, ArtDesignNamePair _adnp)
    {
        while (transitioning)
        {
            yield return null;
        }

        adp = new List<ArtDesignPair>();
        adp = adp.Where(x => x != null).ToList();
        adp.Add(_adp);

        TrimTiles();

        loadedADP(_adp, _adnp);
        yield break;
    }

    public void ClearAllTiles(bool overTime=true)
    {
        splineSpawner.ClearAllTiles(overTime);
        if (overTime)
        {
            TrimTiles();
        }
        else
        {
            while (InstantiatedTiles.Count > 0)
            {
                Debug.Log("Immediate Destroy");
                GameObject oldestTile = InstantiatedTiles[0];
                InstantiatedTiles.RemoveAt(0);
                DestroyImmediate(oldestTile);
            }
        }
    }
    #endregion
}

public class ArtDesignPair {
    public GameObject art = null;
    public GameObject design = null;
    public string theme = null;
    public string obstacleTheme = null;
    public int designChoice = 0;
    public int zoneTileIndex = 0;
}
