using System;
using FathomSchema;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Random = System.Random;

public class ArtSpawner : MonoBehaviour
{
	/// <summary>
	/// Set while a tile is being torn down; TileDestroyer clears it when the tile is gone.
	/// </summary>
	public bool unloading;

	/// <summary>
	/// Places a copy of the named art tile, loaded from Resources, among the zone spawner's tiles.
	/// </summary>
	public void LoadArtFromResources(string artName, string tilesetName)
	{
		ZoneSpawner.Instance.InstantiatedTiles.Add((GameObject)Instantiate(Resources.Load(artName)));
	}
}
