using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tile-piece component; several of the lists below are public, so Unity serializes them and they
/// can be filled in the editor.
/// </summary>
public class TileObject : BaseMonoBehaviour {

	/// <summary>
	/// Compile-time constant, so any caller that reads it gets 16 baked in at build.
	/// </summary>
	public const int MAX_UNIQUE_MATERIALS = 16;

	public List<GameObject> objectsToBatch;
	public List<Mesh> originalMeshes;
	public List<Mesh> originalMeshInstances;
	public List<MeshFilter> meshFiltersToBatch;
	public List<ParticleSystem> particleSystemsToInstantiate;
	public List<Collider> collidersToInstantiate;
	public List<AudioDispatcher> audioDispatchersToInstantiate;
	
	/// <summary>
	/// Which of a lane spawner's children this tile enables: 0, 1 or 2.
	/// </summary>
	public int checkpointDifficulty;

	private string zoneName;
	private int progress;
	
	/// <summary>
	/// Serializable, so Unity saves each material-and-filters entry with the scene or prefab.
	/// </summary>
	[System.Serializable]
	public class SortedMaterialArray
	{
		public Material material;
		public List<MeshFilter> meshFiltersToBatch;
	}
	
	public SortedMaterialArray [] sortedMaterialArray;

	/// <summary>
	/// Static, so one list is shared by every tile; it starts null, not empty.
	/// </summary>
	static private List<TileObject> activeTiles = null;
	
	public void Awake() {
	}

	/// <summary>
	/// Both parameters are optional and default to null.
	/// </summary>
	public void SetUpObjectBatchList(GameObject go = null, Transform parentUnder = null) { 
	}
	
	public void UnloadOriginalMeshes() { 
		
	}
	
	public void GetOriginalMeshes() {
		
	}

	public void SetProgressInZone(int _progress) {
	}
	
	public void SetZoneName(string _zoneName) {
	}
	
	protected override void OnDestroy() {	
	}
}
