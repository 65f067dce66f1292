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
	
	/// <summary>
	/// Once the character bundles are in, the downloaded rider and glider stand for the player's.
	/// </summary>
	public void StartAfterAssetDownload()
	{
		DownloadInProgress = false;
		OverridePlayerTypeAssets(CharacterData.CharacterType.ATHLETE);
		OverridePlayerTypeAssets(CharacterData.CharacterType.GLIDER);
	}
	
	/// <summary>
	/// Another rider was picked: the custom player built for the last one no longer applies.
	/// </summary>
	void SelectionChanged(EventParamsInfo epi)
	{
		customPlayer = null;
		customPlayerBundle = null;
		customPlayerAiBundle = null;
		recentlyConstructedRacer = null;
	}

	public static void RemoveAllBundles()
	{
		foreach (AssetBundleHandle handle in new List<AssetBundleHandle>(dictionaryOfHandles.Values))
			RemoveAssetBundle(handle.url, handle.version);
		loadedCharacterAssets.Clear();
		currentLoadingBundles.Clear();
		customPlayerBundle = null;
		customPlayerAiBundle = null;
		particleMaterialsBundle = null;
	}

	/// <summary>
	/// Drops the bundle loaded from the url, if it is that version.
	/// </summary>
	public static void RemoveAssetBundle(string url, int version)
	{
		AssetBundleHandle handle;
		if (!dictionaryOfHandles.TryGetValue(url, out handle) || handle.version != version)
			return;
		handle.assetBundle = null;
		dictionaryOfHandles.Remove(url);
		currentLoadingBundles.Remove(url);
	}

	/// <summary>
	/// Drops every bundle loaded for a use up to maxLoadTypeToUnload, and the pooled racers.
	/// </summary>
	public static void Reset(RacerAssetLoadType maxLoadTypeToUnload)
	{
		foreach (AssetBundleHandle handle in new List<AssetBundleHandle>(dictionaryOfHandles.Values))
		{
			if (handle.loadType <= maxLoadTypeToUnload)
				RemoveAssetBundle(handle.url, handle.version);
		}
		RacerFactory factory = Instance;
		for (int i = 0; i < MAX_RACER_POOL; i++)
		{
			if (factory.RacerPool[i] != null)
				Destroy(factory.RacerPool[i]);
			factory.RacerPool[i] = null;
		}
		NextAvailibleRacerIndex = 0;
	}


	// The saved loaded assets have shaders which aren't correctly found by the shaders we have locally.
	// So we need to swap those shaders out with proper local shaders. 
	// The Shader.Find during bundle loading is covering for us. This is a separate failpath to make sure that the right
	//   shaders are used for those that might be loaded in from a different thread.
	public void FixUpShaders(GameObject go)
	{
		foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
		{
			foreach (Material mat in renderer.materials)
			{
				if (mat.shader != null)
					mat.shader = Shader.Find(mat.shader.name);
			}
		}
	}
	
	/// <summary>
	/// A bundle asked for again for a wider use keeps that use, so it stays loaded as long.
	/// </summary>
	static void UpgradeLoadTypeIfNeeded(string bundlePath, RacerAssetLoadType loadType, int version)
	{
		AssetBundleHandle handle;
		if (!dictionaryOfHandles.TryGetValue(bundlePath, out handle))
			dictionaryOfHandles[bundlePath] = new AssetBundleHandle(bundlePath, version, loadType);
		else if (handle.loadType < loadType)
			handle.loadType = loadType;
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

	/// <summary>
	/// The cached asset of the type becomes the custom player's rider, or its raft for a glider.
	/// </summary>
 	private static void OverridePlayerTypeAssets(CharacterData.CharacterType characterType)
	{
		GameObject custom = characterType == CharacterData.CharacterType.GLIDER ? raftGameObject : customPlayer;
		if (custom != null)
			loadedCharacterAssets[characterType.ToString()] = custom;
	}
}
