using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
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
	{
		tiles = new List<GameObject>();
		availableTiles = new List<TileDefinition>();
		parseTiles();
	}

    void Start()
	{
		// The first tile is placed as it is; the random ones follow it.
		if (startPrefab != null)
		{
			GameObject first = (GameObject)Instantiate(startPrefab, worldParent.position, worldParent.rotation);
			first.transform.parent = worldParent;
			lastTile = startPrefab.name;
			lastTileCount = 1;
			addTile(first);
		}
		RunSpawner();
	}

    void Update()
	{
		if (!run)
			return;

		pruneTiles();
		while (tiles.Count < maxTiles)
			SpawnTile();
	}

    private void addTile(GameObject tile)
	{
		tiles.Add(tile);
	}

    private void removeTile(GameObject tile)
	{
		tiles.Remove(tile);
		Destroy(tile);
	}

    private void pruneTiles()
	{
		tiles.RemoveAll(t => t == null);
		GameObject player = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
		if (player == null)
			return;

		// The oldest tile is behind once the player has gone past the start of the tile after it.
		while (tiles.Count > minTiles && tiles.Count > 1)
		{
			Transform next = tiles[1].transform;
			if (Vector3.Dot(next.forward, player.transform.position - next.position) < 0f)
				break;
			removeTile(tiles[0]);
		}
	}

    private void SpawnTile()
	{
		// A tile that must follow the last one comes next; otherwise any tile that needs no
		// predecessor, but no more than maxSameType of one tile in a row.
		List<TileDefinition> candidates = availableTiles.FindAll(t => t.mustFollow != "" && t.mustFollow == lastTile);
		if (candidates.Count == 0)
			candidates = availableTiles.FindAll(t => t.mustFollow == "" && (t.tile != lastTile || lastTileCount < maxSameType));
		if (candidates.Count == 0)
			candidates = availableTiles.FindAll(t => t.mustFollow == "");
		TileDefinition next = candidates[Random.Range(0, candidates.Count)];

		string prefabName = Path.GetFileNameWithoutExtension(next.tile);
		UnityEngine.Object prefab = prefabs.Find(p => p.name == prefabName);

		// Each tile is placed at the attach point that ends the tile before it.
		Transform attach = worldParent;
		if (tiles.Count > 0)
			attach = tiles[tiles.Count - 1].transform.Find("AttachPoint") ?? tiles[tiles.Count - 1].transform;
		GameObject tile = (GameObject)Instantiate(prefab, attach.position, attach.rotation);
		tile.transform.parent = worldParent;

		lastTileCount = (next.tile == lastTile) ? lastTileCount + 1 : 1;
		lastTile = next.tile;
		addTile(tile);
	}

	private void parseTiles()
	{
		// <Tiles><Tile name="ramp_end" mustFollow="ramp_start" /></Tiles>
		XElement root = XDocument.Parse(tileData.text).Root;
		foreach (XElement tile in root.Elements("Tile"))
		{
			XAttribute mustFollow = tile.Attribute("mustFollow");
			availableTiles.Add(new TileDefinition(tile.Attribute("name").Value, mustFollow == null ? "" : mustFollow.Value));
		}
	}
	
	private void RunSpawner()
	{
		run = true;
		while (tiles.Count < maxTiles)
			SpawnTile();
	}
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
	{
		this.tile = tile;
		this.mustFollow = mustFollow;
	}
}
