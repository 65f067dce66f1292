/*
 * Loads the bundles a tileset depends on and applies what they hold. LoadDependencyBundles resets
 * the state and asks AssetBundleLoader for the zone list, shared materials, materials, lightmaps,
 * meshes, skybox and obstacle bundles. Answers come back to ObjectLoaded or ObjectsLoaded, which
 * choose a handler by bundle type. Outside a transition the handler runs at once; during one, the
 * handler waits with its object until ReadyForLoadedTileset runs it. Each handler sets a public
 * got flag, so callers can read progress.
 */
using UnityEngine;
using System.Collections.Generic;
using com.fathomvp.resources;
using System.Linq;

public class TilesetTransitionManager : SingletonManager<TilesetTransitionManager>, F_EventListener
{
	/// <summary>
	/// ReadyForLoadedTileset sets transitionDone, each handler sets its own got flag, and
	/// SynchronousReset clears them all.
	/// </summary>
	public bool transitionDone = false;
	public bool gotZonelist = false;
	public bool gotMaterials = false;
	public bool gotLightmaps = false;
	public bool gotSkybox = false;
	public bool gotMeshes = false;
	public bool gotSharedMaterials = false;
	
	private bool remotePlayerLoaded = false;
	
	/// <summary>
	/// Tells the shared callbacks which bundle an answer came from: the zone list and skybox arrive
	/// as single objects, and lightmaps, materials and meshes arrive as arrays.
	/// </summary>
	public enum BundleType
	{
		ZONELIST = 0,
		LIGHTMAP,
		MATERIALS,
		SKYBOX,
		MESHES,
		OBSTACLE,
		SHARED_MATERIALS,
	};

	/// <summary>
	/// Handlers and their objects waiting for ReadyForLoadedTileset, kept apart by whether the
	/// answer was one object or an array.
	/// </summary>
	List<HoldLoadedObject<UnityEngine.Object[]>> HeldObjectArrayList = new List<HoldLoadedObject<UnityEngine.Object[]>>();
	List<HoldLoadedObject<UnityEngine.Object>> HeldObjectList = new List<HoldLoadedObject<UnityEngine.Object>>();
	
	//get data/assetbundle loaded
	public delegate void ObjectLoadedDelegate(UnityEngine.Object _object, BundleType _bundleType);
	private ObjectLoadedDelegate objectLoadedCallback;
	public delegate void ObjectsLoadedDelegate(UnityEngine.Object[] _objects, BundleType _bundleType);
	private ObjectsLoadedDelegate objectsloadedCallback;
	public delegate void ExplicitAssetBundleLoaded(AssetBundle bundle);
	private ExplicitAssetBundleLoaded assetBundleCallback;
	
	/// <summary>
	/// True from a transition load until ReadyForLoadedTileset; while it is true, answers are held
	/// instead of applied.
	/// </summary>
	private bool transitioning = false;
	
	private GameObject matObjects = null;

	/// <summary>
	/// Empty means no override. Otherwise only the zone list is loaded under this name, and
	/// SynchronousReset leaves it in place for later loads.
	/// </summary>
	private string overrideZoneName = "";

	private string lastTilesetLoaded = "";
	
	// a held zone list (used for level tutorial restart mapping)
	System.Action<TextAsset> heldZoneListLoadedCallback;
	
	// a held materials array
	System.Action<UnityEngine.Object[]> lightmapsCallback;
	System.Action<UnityEngine.Object[]> materialsCallback;
	
	// a held skybox
	System.Action<UnityEngine.Object> skyboxCallback;
	
	// a held shared materials
	System.Action<UnityEngine.Object> sharedMaterialsCallback;
	
	// Delayed lightmapping
	private static LightmapData[] lightmaps;
	/// <summary>
	/// When set, lightmapsLoaded only stores the lightmaps and ApplyLightmaps must be called to use
	/// them; the static array outlives this instance.
	/// </summary>
	private static bool lightmapsDelayed = false;
	
	// Used if we need to stream us from Fe to solar launch beam
	public static bool streamedFromFe = false;

	public void SetOverrideZoneName(string newZoneName)
	{
		overrideZoneName = newZoneName;
	}

	protected override void Awake()
	{
		base.Awake();
		// The callbacks become delegates once, here. Every load passes these same instances, so
		// Awake must run before LoadDependencyBundles.
		objectLoadedCallback = ObjectLoaded;
		objectsloadedCallback = ObjectsLoaded;
		assetBundleCallback = ObstacleBundleLoaded;
	}

	
	/// <summary>
	/// Held objects are dropped without their handlers running, so a reset during a transition
	/// throws away whatever was waiting.
	/// </summary>
	public void SynchronousReset()
	{
		transitionDone = false;
		gotZonelist = false;
		gotMaterials = false;
		gotLightmaps = false;
		gotSkybox = false;
		gotMeshes = false;
		gotSharedMaterials = false;
		remotePlayerLoaded = false;
		transitioning = false;
		HeldObjectArrayList.Clear();
		HeldObjectList.Clear();
	}

	public void ReadyForLoadedTileset()
	{
		// The new tileset may now take the old one's place: what was held is applied.
		transitioning = false;
		// Because transitioning is cleared first, answers arriving from here on are applied at
		// once. The loader is told to go on only after the held handlers have run.
		AssetBundleLoader.Instance.ConsolodateBundles();
		PerformHeldActions();
		transitionDone = true;
		AssetBundleLoader.Instance.ReadyForNextBundle();
	}

	
	// Get the dependency bundle url
	// loads assets from the dependency bundles into the actual scene
	// loads skybox
	public void LoadDependencyBundles(string tilesetname, bool isTransition)
	{
		// The reset comes first so a previous load's flags and held objects don't mix with this
		// one; transitioning is set after it because the reset clears it.
		SynchronousReset();
		transitioning = isTransition;
		lastTilesetLoaded = tilesetname;
		string zoneTileset = overrideZoneName != "" ? overrideZoneName : tilesetname;

		AssetBundleLoader loader = AssetBundleLoader.Instance;
		loader.LoadDependencyBundle(zoneTileset, objectLoadedCallback, BundleType.ZONELIST, isTransition);
		// The shared bundle answers sharedMaterialsLoaded directly and skips the hold lists.
		loader.LoadSharedBundle(tilesetname, sharedMaterialsLoaded);
		loader.LoadDependencyBundle(tilesetname, objectsloadedCallback, BundleType.MATERIALS, isTransition);
		loader.LoadDependencyBundle(tilesetname, objectsloadedCallback, BundleType.LIGHTMAP, isTransition);
		loader.LoadDependencyBundle(tilesetname, objectsloadedCallback, BundleType.MESHES, isTransition);
		loader.LoadDependencyBundle(tilesetname, objectLoadedCallback, BundleType.SKYBOX, isTransition);
		// The obstacle bundle comes back whole to ObstacleBundleLoaded and is not held either.
		loader.LoadBundleExplicit(tilesetname, assetBundleCallback, BundleType.OBSTACLE);
	}

	
	
	void ObstacleBundleLoaded(AssetBundle bundle)
	{
		// A failed load gives null, which is ignored.
		if (bundle == null)
			return;
		foreach (UnityEngine.Object material in bundle.LoadAll(typeof(Material)))
			MaterialLoad.ProcessLoadedMaterial(material as Material);
	}
	
	
	/// <summary>
	/// Single-object handlers run before array handlers, then both lists are emptied so nothing
	/// runs twice.
	/// </summary>
	public void PerformHeldActions()
	{
		foreach (HoldLoadedObject<UnityEngine.Object> held in HeldObjectList)
			held.PerformHeldCallback();
		foreach (HoldLoadedObject<UnityEngine.Object[]> held in HeldObjectArrayList)
			held.PerformHeldCallback();
		HeldObjectList.Clear();
		HeldObjectArrayList.Clear();
	}
	
	/// <summary>
	/// Pairs a loaded object with the handler that will receive it; with no handler,
	/// PerformHeldCallback does nothing.
	/// </summary>
	struct HoldLoadedObject<T>
	{
		public bool manuallyCalled;
		public T heldObject;
		public System.Action<T> holdCallback;
		public void PerformHeldCallback()
		{
			if(holdCallback != null)
			{
				holdCallback(heldObject);
			}
		}
	}

	void ObjectLoaded(UnityEngine.Object _loaded, BundleType type)
	{
		System.Action<UnityEngine.Object> callback;
		// The zone list and the skybox have their own handlers; any other single object goes to
		// sharedMaterialsLoaded together with its type.
		if (type == BundleType.ZONELIST)
			callback = zonelistLoaded;
		else if (type == BundleType.SKYBOX)
			callback = skyboxLoaded;
		else
			callback = loaded => sharedMaterialsLoaded(loaded, type);

		// During a transition the result waits until the new tileset is ready.
		if (transitioning)
		{
			HoldLoadedObject<UnityEngine.Object> held = new HoldLoadedObject<UnityEngine.Object>();
			held.heldObject = _loaded;
			held.holdCallback = callback;
			HeldObjectList.Add(held);
		}
		else
		{
			callback(_loaded);
		}
	}
	
	void ObjectsLoaded(UnityEngine.Object[] _loaded, BundleType type)
	{
		System.Action<UnityEngine.Object[]> callback;
		// Mesh arrays only set gotMeshes.
		if (type == BundleType.LIGHTMAP)
			callback = lightmapsLoaded;
		else if (type == BundleType.MATERIALS)
			callback = materialsLoaded;
		else
			callback = loaded => gotMeshes = true;

		if (transitioning)
		{
			HoldLoadedObject<UnityEngine.Object[]> held = new HoldLoadedObject<UnityEngine.Object[]>();
			held.heldObject = _loaded;
			held.holdCallback = callback;
			HeldObjectArrayList.Add(held);
		}
		else
		{
			callback(_loaded);
		}
	}
	
	void sharedMaterialsLoaded(UnityEngine.Object _null, BundleType type)
	{
		gotSharedMaterials = true;
		if (sharedMaterialsCallback != null)
			sharedMaterialsCallback(_null);
	}
	
	void zonelistLoaded(UnityEngine.Object _zonelistLoaded)
	{
		gotZonelist = true;
		// Anything that is not a TextAsset becomes null. A held callback still receives it, but
		// ZoneSpawner gets only a real zone list.
		TextAsset zonelist = _zonelistLoaded as TextAsset;
		if (heldZoneListLoadedCallback != null)
			heldZoneListLoadedCallback(zonelist);
		else if (zonelist != null)
			ZoneSpawner.Instance.LoadedTilesetZonelist(zonelist);
	}
	
	void materialsLoaded(UnityEngine.Object[] _materialsLoaded)
	{
		gotMaterials = true;
		// An entry that is not a material becomes null, and ProcessLoadedMaterial returns on null.
		foreach (UnityEngine.Object material in _materialsLoaded)
			MaterialLoad.ProcessLoadedMaterial(material as Material);
		if (materialsCallback != null)
			materialsCallback(_materialsLoaded);
	}
	
	void lightmapsLoaded(UnityEngine.Object[] _lightmapsLoaded)
	{
		gotLightmaps = true;
		// Only Texture2D entries are kept, each as a colour lightmap in bundle order; two textures
		// and one mesh give two lightmaps.
		lightmaps = _lightmapsLoaded.OfType<Texture2D>().Select(texture => new LightmapData { lightmapColor = texture }).ToArray();
		if (!lightmapsDelayed)
			ApplyLightmaps();
		if (lightmapsCallback != null)
			lightmapsCallback(_lightmapsLoaded);
	}

	public static void SetLightmapDelayFlag(bool delayed)
	{
		lightmapsDelayed = delayed;
	}
	
	public static void ApplyLightmaps()
	{
		// Before any lightmaps have loaded this does nothing; after that, each call applies the
		// last set loaded.
		if (lightmaps != null)
			LightmapSettings.lightmaps = lightmaps;
	}
	
	void skyboxLoaded(UnityEngine.Object _skyboxLoaded)
	{
		gotSkybox = true;
		if (skyboxCallback != null)
			skyboxCallback(_skyboxLoaded);
	}
}
