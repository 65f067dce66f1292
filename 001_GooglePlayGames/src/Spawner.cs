using System.Collections.Generic;
using System.IO;
using UnityEngine;

using Path = System.IO.Path;


public class Spawner : MonoBehaviour
{
    public List<UnityEngine.Object> prefabs;

    public GameObject startPrefab;
    public int minTiles; // Stop destroying tiles until we reach this amount
    public int maxTiles; // Run this number of runners, each with 1 tile ahead
    public Transform worldParent;

    public int maxSameType=3; //Maximum tiles that can be spawned in a row, before a new tile is chosen

    int lastTileCount = 0; //How many Tiles have been spawned since the last change in Tile

    private List<GameObject> tiles;
    private string lastTile;// The last tile we spawned previously

	
	public TextAsset tileData; //XML Containing level tile information.
	public List<TileDefinition> availableTiles;//All available tiles that can be spawned at random.

    public bool run = false;

    /// <summary>
    /// Awake runs before any Start, so setup here is ready when Start runs.
    /// </summary>
    private void Awake()
	{}

    void Start()
	{}

    void Update()
	{}

    private void addTile(GameObject tile)
	{}

    private void removeTile(GameObject tile)
	{}

    private void pruneTiles()
	{}

    private void SpawnTile()
	{}

	private void parseTiles()
	{}
	
	private void RunSpawner()
	{	}
}

/// <summary>
/// A tile name together with the tile named in mustFollow.
/// </summary>
public class TileDefinition
{
	public string tile;
	public string mustFollow;

	/// <summary>
	/// mustFollow is optional and can be left out when a tile has no required predecessor.
	/// </summary>
	public TileDefinition(string tile, string mustFollow = "")
	{}
}
