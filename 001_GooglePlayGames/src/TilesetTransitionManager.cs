using UnityEngine;
using System.Collections.Generic;
using com.fathomvp.resources;
using System.Linq;

public class TilesetTransitionManager : SingletonManager<TilesetTransitionManager>, F_EventListener
{
	/// <summary>
	/// One flag for each part of a tileset transition.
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
	/// ZONELIST is 0 and the rest number on in order, so inserting a member shifts every later
	/// value that is stored or compared as an int.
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
	/// Held results are kept in two lists, one for object arrays and one for single objects.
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
	
	private bool transitioning = false;
	
	private GameObject matObjects = null;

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
	private static bool lightmapsDelayed = false;
	
	// Used if we need to stream us from Fe to solar launch beam
	public static bool streamedFromFe = false;

	public void SetOverrideZoneName(string newZoneName)
	{
	}

	protected override void Awake()
	{
	}

	
	public void SynchronousReset()
	{
	}

	public void ReadyForLoadedTileset()
	{
	}

	
	// Get the dependency bundle url
	// loads assets from the dependency bundles into the actual scene
	// loads skybox
	public void LoadDependencyBundles(string tilesetname, bool isTransition)
	{
	}

	
	
	void ObstacleBundleLoaded(AssetBundle bundle)
	{
	}
	
	
	public void PerformHeldActions()
	{
	}
	
	/// <summary>
	/// A struct, so an element read from a list is a copy, and changing its fields leaves the
	/// stored entry unchanged.
	/// </summary>
	struct HoldLoadedObject<T>
	{
		public bool manuallyCalled;
		public T heldObject;
		public System.Action<T> holdCallback;
		/// <summary>
		/// Does nothing when no callback is set, and passes the held object even when it is null.
		/// </summary>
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
	}
	
	void ObjectsLoaded(UnityEngine.Object[] _loaded, BundleType type)
	{
	}
	
	void sharedMaterialsLoaded(UnityEngine.Object _null, BundleType type)
	{
	}
	
	void zonelistLoaded(UnityEngine.Object _zonelistLoaded)
	{
	}
	
	void materialsLoaded(UnityEngine.Object[] _materialsLoaded)
	{
	}
	
	void lightmapsLoaded(UnityEngine.Object[] _lightmapsLoaded)
	{
	}

	public static void SetLightmapDelayFlag(bool delayed)
	{
	}
	
	public static void ApplyLightmaps()
	{
	}
	
	void skyboxLoaded(UnityEngine.Object _skyboxLoaded)
	{
	}
}
