using System;
using System.Collections;
using System.Collections.Generic;
using FathomSchema;
using System.Xml.Linq;
using UnityEngine;

public class ForeverSpawner : ForeverObserver, F_EventListener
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
		
		/// <summary>
		/// The zone's next tile: in list order for the sequence modes, drawn at random for the others.
		/// finished says that the zone's run of tileLength tiles is over with this one; sequence
		/// once has no tile left once its list is used up.
		/// </summary>
		public string NextTile ( System.Random random, out bool finished )
		{
			finished = true;
			if ( potentials.Count == 0 || ( randomType == 1 && tilesUsed >= potentials.Count ) ) {
				return null;
			}
			string tile = randomType < 2 ? potentials[tilesUsed % potentials.Count] : potentials[random.Next( potentials.Count )];
			tilesUsed++;
			finished = tileLength <= 0 || tilesUsed % tileLength == 0;
			return tile;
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
	{
		base.Awake();
		tiles = new List<GameObject>();
		design = new List<GameObject>();
		zones = new List<Zone>();
		SetSeed( seed );
		if ( spawnScript != null ) {
			loadScript( spawnScript );
		}
		F_Event.RegisterEventListener( SplineMover.NEWTILE, this, NewTile );
	}
	
	protected override void OnDestroy ()
	{
		F_Event.RemoveListener( this );
		base.OnDestroy();
	}
	
	/// <summary>
	/// Each tile the player comes onto has the next tile placed ahead, while the zones last.
	/// </summary>
	private void NewTile ( EventParamsInfo epi )
	{
		if ( !child && curZone != null && epi.sender.CompareTag( DashConstants.PLAYER ) ) {
			SpawnTile();
		}
	}
	
	private void Start ()
	{
		lastAttachPoint = worldParent != null ? worldParent : transform;
		// A child spawner places its pieces on the tiles of the spawner it observes.
		if ( child ) {
			return;
		}
		while ( tiles.Count < maxTiles && curZone != null ) {
			SpawnTile();
		}
	}
	
	private void loadScript ( TextAsset script )
	{
		// <SpawnScript><Zone name="Start" random="sequence" length="3"><Tile>straight</Tile></Zone></SpawnScript>
		XElement root = XDocument.Parse( script.text ).Root;
		List<string> used = new List<string>();
		foreach ( XElement zoneElement in root.Elements( "Zone" ) ) {
			Zone zone = new Zone( zoneElement.Attribute( "name" ).Value, zoneElement.Attribute( "random" ).Value, int.Parse( zoneElement.Attribute( "length" ).Value ) );
			foreach ( XElement tile in zoneElement.Elements( "Tile" ) ) {
				zone.AddTile( tile.Value );
				used.Add( tile.Value );
				if ( prefabs.Find( p => p.name == tile.Value ) == null ) {
					AddToPrefabs( Resources.Load( tile.Value ) );
				}
			}
			zones.Add( zone );
		}
		
		// Prefabs that no zone names are let go.
		foreach ( GameObject prefab in prefabs.ToArray() ) {
			if ( !used.Contains( prefab.name ) ) {
				RemovePrefab( prefab.name );
			}
		}
		
		currentZoneID = 0;
		curZone = zones.Count > 0 ? zones[0] : null;
	}
	
	private void AddToPrefabs ( UnityEngine.Object o )
	{
		GameObject prefab = o as GameObject;
		if ( prefab == null || prefabs.Contains( prefab ) ) {
			return;
		}
		prefabs.Add( prefab );
		prefabs.Sort( new GOComparer() );
	}
	
	private void RemovePrefab ( string name )
	{
		prefabs.RemoveAll( p => p.name == name );
		if ( goPool.ContainsKey( name ) ) {
			foreach ( GameObject pooled in goPool[name] ) {
				Destroy( pooled );
			}
			goPool.Remove( name );
		}
	}
	
	private void addTile ( GameObject tile )
	{
		tiles.Add( tile );
	}
	
	private void removeTile ( GameObject tile )
	{
		// The tile is kept aside under its prefab's name for the next spawn of that prefab.
		tiles.Remove( tile );
		tile.SetActive( false );
		if ( !goPool.ContainsKey( tile.name ) ) {
			goPool.Add( tile.name, new List<GameObject>() );
		}
		goPool[tile.name].Add( tile );
	}
	
	private void pruneTiles ()
	{
		while ( tiles.Count > maxTiles && tiles.Count > minTiles ) {
			removeTile( tiles[0] );
		}
		design.RemoveAll( d => d == null );
		while ( design.Count > maxTiles ) {
			Destroy( design[0] );
			design.RemoveAt( 0 );
		}
	}
	
	public override void TileInstantiated ( GameObject tile, GameObject go, Transform attach )
	{
		// As a child, the next piece of this spawner's zones goes on the tile just placed.
		if ( !child || curZone == null ) {
			return;
		}
		bool zoneDone;
		string name = curZone.NextTile( syncRandom, out zoneDone );
		GameObject prefab = name == null ? null : prefabs.Find( p => p.name == name );
		if ( prefab != null ) {
			GameObject piece = (GameObject)Instantiate( prefab, go.transform.position, go.transform.rotation );
			piece.name = prefab.name;
			piece.transform.parent = go.transform;
			design.Add( piece );
		}
		if ( zoneDone ) {
			currentZoneID = ( currentZoneID + 1 ) % zones.Count;
			curZone = zones[currentZoneID];
			curZone.Reset();
		}
		pruneTiles();
	}
	
	public override void SetSeed ( int seed )
	{
		this.seed = seed;
		syncRandom = new System.Random( seed );
		foreach ( ForeverObserver observer in observers ) {
			observer.SetSeed( seed );
		}
	}
	
	private void SpawnTile ()
	{
		bool zoneDone;
		string name = curZone.NextTile( syncRandom, out zoneDone );
		GameObject prefab = name == null ? null : prefabs.Find( p => p.name == name );
		if ( prefab != null ) {
			// A pooled copy is used again before a new one is made.
			GameObject go;
			if ( goPool.ContainsKey( name ) && goPool[name].Count > 0 ) {
				go = goPool[name][0];
				goPool[name].RemoveAt( 0 );
				go.SetActive( true );
			} else {
				go = (GameObject)Instantiate( prefab );
				go.name = prefab.name;
			}
			go.transform.position = lastAttachPoint.position;
			go.transform.rotation = lastAttachPoint.rotation;
			go.transform.parent = worldParent;
			
			// The first tiles carry no enemies.
			SpawnEnemies = ignoreFirstSpawns <= 0;
			RemoveEnemies = !SpawnEnemies;
			if ( RemoveEnemies ) {
				ignoreFirstSpawns--;
				foreach ( EnemiesTrigger enemies in go.GetComponentsInChildren<EnemiesTrigger>() ) {
					enemies.gameObject.SetActive( false );
				}
			}
			
			Transform attach = go.transform.Find( "AttachPoint" ) ?? go.transform;
			foreach ( ForeverObserver observer in observers ) {
				observer.TileInstantiated( prefab, go, attach );
			}
			lastAttachPoint = attach;
			addTile( go );
			if ( debug ) {
				Debug.Log( "ForeverSpawner: " + curZone.name + " spawned " + name );
			}
		}
		
		// The zones follow one another; with loop set, the last leads back to the first.
		if ( zoneDone || prefab == null ) {
			if ( currentZoneID + 1 < zones.Count || loop ) {
				currentZoneID = ( currentZoneID + 1 ) % zones.Count;
				curZone = zones[currentZoneID];
				curZone.Reset();
			} else if ( prefab == null ) {
				curZone = null;
			}
		}
		pruneTiles();
	}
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
