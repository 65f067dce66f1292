/*
 * Prepares a track tile's meshes for batching and keeps every live tile in a static list.
 * SetUpObjectBatchList gathers the mesh filters to batch and groups them by material.
 * GetOriginalMeshes loads a mesh asset and a working copy for each gathered filter, so it needs
 * SetUpObjectBatchList first. UnloadOriginalMeshes destroys those copies and runs again when the
 * tile is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileObject : BaseMonoBehaviour {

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
	
	[System.Serializable]
	public class SortedMaterialArray
	{
		public Material material;
		public List<MeshFilter> meshFiltersToBatch;
	}
	
	public SortedMaterialArray [] sortedMaterialArray;

	/// <summary>
	/// Each tile joins in Awake and leaves in OnDestroy.
	/// </summary>
	static private List<TileObject> activeTiles = null;
	
	public void Awake() {
		base.Awake();
		if (activeTiles == null)
			activeTiles = new List<TileObject>();
		activeTiles.Add(this);
	}

	public void SetUpObjectBatchList(GameObject go = null, Transform parentUnder = null) { 
		// The mesh filters of the objects to batch (and of go), grouped by material, at most
		// MAX_UNIQUE_MATERIALS groups.
		meshFiltersToBatch = new List<MeshFilter>();
		// Inactive children are included, so hidden objects are gathered too.
		foreach (GameObject o in objectsToBatch)
			meshFiltersToBatch.AddRange(o.GetComponentsInChildren<MeshFilter>(true));
		if (go != null)
			meshFiltersToBatch.AddRange(go.GetComponentsInChildren<MeshFilter>(true));

		List<SortedMaterialArray> sorted = new List<SortedMaterialArray>();
		foreach (MeshFilter filter in meshFiltersToBatch) {
			Renderer renderer = filter.GetComponent<Renderer>();
			if (renderer == null)
				continue;
			// Renderer.material gives the renderer its own instance, so groups are matched by
			// material name rather than by reference.
			Material material = renderer.material;
			SortedMaterialArray entry = sorted.Find(e => e.material.name == material.name);
			if (entry == null) {
				// Once 16 groups exist, a filter with a new material is skipped and not batched.
				// Filters matching an existing group are still added.
				if (sorted.Count >= MAX_UNIQUE_MATERIALS)
					continue;
				entry = new SortedMaterialArray();
				entry.material = material;
				entry.meshFiltersToBatch = new List<MeshFilter>();
				sorted.Add(entry);
			}
			entry.meshFiltersToBatch.Add(filter);
		}
		sortedMaterialArray = sorted.ToArray();

		// What a batched mesh can't carry is made again under parentUnder.
		if (parentUnder != null) {
			foreach (ParticleSystem particles in particleSystemsToInstantiate)
				Instantiate(particles.gameObject, parentUnder);
			foreach (Collider col in collidersToInstantiate)
				Instantiate(col.gameObject, parentUnder);
			foreach (AudioDispatcher dispatcher in audioDispatchersToInstantiate)
				Instantiate(dispatcher.gameObject, parentUnder);
		}
	}
	
	public void UnloadOriginalMeshes() { 
		// Only the copies are destroyed; the loaded assets are just dropped from the list.
		foreach (Mesh instance in originalMeshInstances)
			Destroy(instance);
		originalMeshInstances.Clear();
		originalMeshes.Clear();
	}
	
	public void GetOriginalMeshes() {
		// Each batched filter's mesh asset, by the filter's name, and a copy of it to batch.
		originalMeshes.Clear();
		originalMeshInstances.Clear();
		foreach (MeshFilter filter in meshFiltersToBatch) {
			// Looked up in Resources by the filter's object name. Index i in both lists belongs to
			// meshFiltersToBatch[i].
			Mesh original = Resources.Load<Mesh>(filter.name);
			originalMeshes.Add(original);
			originalMeshInstances.Add(Instantiate(original));
		}
	}

	public void SetProgressInZone(int _progress) {
		progress = _progress;
	}
	
	public void SetZoneName(string _zoneName) {
		zoneName = _zoneName;
	}
	
	protected override void OnDestroy() {	
		base.OnDestroy();
		activeTiles.Remove(this);
		UnloadOriginalMeshes();
	}
}
