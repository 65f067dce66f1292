using System;
using System.Collections;
using System.Collections.Generic;
using FathomSchema;
using UnityEngine;

public class ForeverSpawner : ForeverObserver
{
	public bool debug = false;
	public bool loop = false;
	public bool child;
	
	public List<ForeverObserver> observers;
	public List<GameObject> prefabs;
	
	public int minTiles;
	public int maxTiles;
	
	public int ignoreFirstSpawns = 8;
	
	public Transform worldParent;
	
	public TextAsset spawnScript;
	
	/// <summary>
	/// System.Random gives the same sequence for the same seed, so equal seeds give equal spawn
	/// orders.
	/// </summary>
	public int seed = 0;
	private System.Random syncRandom;
	
	private List<GameObject> tiles;
	private List<GameObject> design;
	private Transform lastAttachPoint;
	
	private List<Zone> zones;
	private Zone curZone;
	public int currentZoneID;
	private bool SpawnEnemies = true;
	private bool RemoveEnemies = false;
	
	/// <summary>
	/// Reusable objects grouped by a string key, each key with its own list.
	/// </summary>
	private Dictionary<string, List<GameObject>> goPool = new Dictionary<string, List<GameObject>>();
	
	/// <summary>
	/// A run of tiles drawn from a named list of candidate prefab names.
	/// </summary>
	class Zone
	{
		public string name;
		public int randomType;
		public int tileLength;
		public List<string> potentials;
		
		private int tilesUsed = 0;
		
		/// <summary>
		/// Unknown randomType strings fall back to 0, the same code as "sequence".
		/// </summary>
		public Zone (string name, string randomType, int tileLength)
		{
			this.name = name;
			this.tileLength = tileLength;
			
			this.randomType = 0;
			// Codes: sequence 0, sequence once 1, shuffle 2, random once 3. Reset depends on 2 and
			// above being the shuffle and random modes.
			switch ( randomType ) {
			case "sequence":
				this.randomType = 0;
				break;
			case "sequence once":
				this.randomType = 1;
				break;
			case "shuffle":
				this.randomType = 2;
				break;
			case "random once":
				this.randomType = 3;
				break;
			}
			
			potentials = new List<string>();
		}
		
		public void AddTile ( string tile )
		{
			potentials.Add( tile );
		}
		
		public void Reset ()
		{
			// Only shuffle (2) and random once (3) restart their count; both sequence modes keep
			// tilesUsed.
			if ( randomType >= 2 ) {
				tilesUsed = 0;
			}
		}
	}
	
	protected override void Awake ()
	{}
	
	private void Start ()
	{}
	
	private void loadScript ( TextAsset script )
	{}
	
	private void AddToPrefabs ( UnityEngine.Object o )
	{}
	
	private void RemovePrefab ( string name )
	{}
	
	private void addTile ( GameObject tile )
	{}
	
	private void removeTile ( GameObject tile )
	{}
	
	private void pruneTiles ()
	{}
	
	public override void TileInstantiated ( GameObject tile, GameObject go, Transform attach )
	{}
	
	public override void SetSeed ( int seed )
	{}
	
	private void SpawnTile ()
	{}
}

internal partial class GOComparer : IComparer<GameObject>
{
	/// <summary>
	/// Orders objects by name.
	/// </summary>
	public int Compare(GameObject x, GameObject y)
	{
		return string.Compare(x.name, y.name);
	}
}
