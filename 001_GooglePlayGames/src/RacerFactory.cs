using UnityEngine;
using States;
using System.Linq;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// Builds racers from character bundles; registers with the event manager in Start.
/// </summary>
public class RacerFactory : SingletonManager<RacerFactory>, F_EventListener
{
	/// <summary>
	/// The bundle reference starts null; the handle keeps the url, version and load type it was
	/// created with.
	/// </summary>
	class AssetBundleHandle
	{
		public AssetBundle assetBundle;
		public int version;
		public string url;
		public RacerAssetLoadType loadType;

		public AssetBundleHandle(string _url, int _version, RacerAssetLoadType _loadType)
		{
			assetBundle = null;
			version = _version;
			url = _url;
			loadType = _loadType;
		}
	}
	 
	/// <summary>
	/// Six fixed slots; MAX_RACER_POOL is also 6, and the two must stay equal.
	/// </summary>
	private GameObject[] RacerPool = new GameObject[6]{null, null,null,null,null,null};
 	private static int MAX_RACER_POOL = 6;
 	private static int NextAvailibleRacerIndex = 0;
 	
 	public delegate void ConstructionFinishedCallback();
 	
 	////////////////ASSET BUNDLE LOADING
 	private static bool DownloadInProgress = false;
 	
 	/// <summary>
 	/// Static, so cached assets outlive this component and carry over to the next instance.
 	/// </summary>
 	private static Dictionary<string, GameObject> loadedCharacterAssets = new Dictionary<string, GameObject>();
	
	private static AssetBundle customPlayerBundle = null;
	private static AssetBundle customPlayerAiBundle = null;
	
	private static Dictionary<string, AssetBundleHandle> dictionaryOfHandles = new Dictionary<string, AssetBundleHandle>();
	
	private static List<string> currentLoadingBundles = new List<string>();
	
	private static GameObject customPlayer = null;
	private static GameObject raftGameObject = null;
	
	// Materials bundle
	private static AssetBundle particleMaterialsBundle = null;
	
	// Animation controllers
	private static RuntimeAnimatorController regAnimController = null;
	private static RuntimeAnimatorController monAnimController = null;
	private static RuntimeAnimatorController gliderAnimController = null;

    // Used so the message to notify exist of recently constructed racer is handled
    public static GameObject recentlyConstructedRacer = null;
	
	void Start()
	{
		F_EventManager.AddListener(this);    

		// Logs how many cached character assets are already present from a previous instance.
		Debug.Log("[RacerFactory.start] cached dictionary empty?" + loadedCharacterAssets.Count);
	}
	
	public void StartAfterAssetDownload()
	{
	}
	
	void SelectionChanged(EventParamsInfo epi)
	{

	}

	public static void RemoveAllBundles()
	{
	}

	public static void RemoveAssetBundle(string url, int version)
	{
	}

	public static void Reset(RacerAssetLoadType maxLoadTypeToUnload)
	{
	}


	// The saved loaded assets have shaders which aren't correctly found by the shaders we have locally.
	// So we need to swap those shaders out with proper local shaders. 
	// The Shader.Find during bundle loading is covering for us. This is a separate failpath to make sure that the right
	//   shaders are used for those that might be loaded in from a different thread.
	public void FixUpShaders(GameObject go)
	{

	}
	
	static void UpgradeLoadTypeIfNeeded(string bundlePath, RacerAssetLoadType loadType, int version)
	{
	}

	/// <summary>
	/// Applies to obj and every descendant, changing only skinned mesh and particle emitter
	/// materials.
	/// </summary>
	public static void SetShaderToUnlitRecursive(GameObject obj)
	{
		SkinnedMeshRenderer skinRend = (SkinnedMeshRenderer)obj.GetComponent("SkinnedMeshRenderer");
		if (skinRend != null)
		{
			// Reading materials gives this renderer its own material instances, so other renderers
			// sharing the originals keep their shaders.
			var mats = skinRend.materials;
			foreach(Material mat in mats)
			{
				// The shader must be included in the build, or Shader.Find returns null.
				mat.shader = Shader.Find("Fathom/Mobile/Character/CharacterDiffuseUnlit");
			}
		}
		
		ParticleEmitter particleEmitter = (ParticleEmitter)obj.GetComponent("ParticleEmitter");
		if (particleEmitter != null)
		{
			Material mat = particleEmitter.material;
			mat.shader = Shader.Find("Fathom/Mobile/ParticleAdditiveUnlit");
		}
		
		if (obj.transform.childCount > 0)
		{
			foreach (Transform child in obj.transform)
			{
				SetShaderToUnlitRecursive(child.gameObject);
			}
		}
	}

	/// <summary>
	/// The tag must exist in the project's tag list, or Unity throws when it is assigned.
	/// </summary>
	public static void SetTagRecursive(GameObject obj, string tag)
	{
        obj.tag = tag;
		if(obj.transform.childCount > 0) {
			foreach(Transform child in obj.transform)
			{
				SetTagRecursive(child.gameObject, tag);
			}
		}
	}

 	private static void OverridePlayerTypeAssets(CharacterData.CharacterType characterType)
	{
	}
}
