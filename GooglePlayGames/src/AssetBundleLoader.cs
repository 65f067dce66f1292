/*
 * Fetches a tileset's asset bundles from a remote asset server, caches each under a
 * "tileset_bundle" key, and passes their first objects, or the bundle itself, to caller delegates.
 * Bundles fetched during a transition go into a held list, and a shared bundle goes into a held
 * slot. ConsolodateBundles moves them into the loaded list and the current shared slot, and the
 * dependency loaders call it unless told they are in a transition. UnloadBundles and UnloadBundle
 * drop these references and the cached object results. A nested generator reads bundle bytes from
 * persistent storage on a worker thread and builds a bundle from memory.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Threading;

public class AssetBundleLoader : SingletonManager<AssetBundleLoader>
{
    /// <summary>
    /// LoadBundle trims the leading slash when it builds a URL, so with a root ending in a slash,
    /// tileset "forest" and bundle "art" give root + "Art/Environment/forest/art.unity3d?v=1".
    /// </summary>
    public const string LEVELS_PATH = "/Art/Environment";
    public const string ZONELIST_FILENAME = "dzones.txt";

    public const string ASSET_BUNDLE_SERVER = "http://www.assets.example/gameSPN/SPDash/";

    /// <summary>
    /// Copied from ASSET_BUNDLE_SERVER in Awake, so LoadBundle must not run before this singleton
    /// has awoken.
    /// </summary>
    private string url;

    /// <summary>
    /// Sent as the v query value, so raising it changes every bundle URL.
    /// </summary>
    public int BundleVersion = 1;

    private List<string> LoadingObjects = new List<string>();

    class AssetBundleWithName {
        private string assetBundleName;
        private AssetBundle bundle;

        public AssetBundleWithName(string _assetBundleName, AssetBundle _bundle) {
            assetBundleName = _assetBundleName;
            bundle = _bundle;
        }
    }

    /// <summary>
    /// The current shared bundle. It changes only when ConsolodateBundles promotes
    /// heldSharedBundle, or when UnloadBundles is called with unloadShared.
    /// </summary>
    private static AssetBundleWithName sharedMatBundle = null;
    private static AssetBundleWithName sharedMeshBundle;
    /// <summary>
    /// On a hit, LoadBundle skips the request. A bundle is fetched again only after UnloadBundle,
    /// or UnloadBundles with unloadDependencies, removes its key.
    /// </summary>
    private Dictionary<string, AssetBundle> bundlesByName = new Dictionary<string, AssetBundle>();

    private static List<AssetBundleWithName> LoadedBundles = new List<AssetBundleWithName>();
    /// <summary>
    /// Bundles fetched since the last ConsolodateBundles. They join LoadedBundles only then, so a
    /// transition can load the next tileset while the current lists stay as they are.
    /// </summary>
    private static List<AssetBundleWithName> HeldLoadedBundles = new List<AssetBundleWithName>();

    protected static Dictionary<AssetBundle, Dictionary<string, GameObject>> cachedAssetBundleRequestResults = new Dictionary<AssetBundle, Dictionary<string, GameObject>>();

    private static AssetBundleWithName heldSharedBundle; 

    protected override void Awake() {
        base.Awake();
        url = ASSET_BUNDLE_SERVER;
    }

    public void ReadyForNextBundle() {
        LoadingObjects.Clear();
        AssetBundleLockManager.ReleaseLock();
    }

    /// <summary>
    /// Drops references only. Both bundle lists are always emptied, while the cache, the shared
    /// slots and the cached object results clear only when their flag is set.
    /// </summary>
    public void UnloadBundles(
        bool unloadDependencies = false,
        bool unloadShared = false,
        bool unloadLoadedObjects = false) 
    {
        LoadedBundles.Clear();
        HeldLoadedBundles.Clear();
        if (unloadDependencies)
            bundlesByName.Clear();
        if (unloadShared) {
            sharedMatBundle = null;
            sharedMeshBundle = null;
            heldSharedBundle = null;
        }
        if (unloadLoadedObjects)
            cachedAssetBundleRequestResults.Clear();
    }

    /// <summary>
    /// An unknown name does nothing. A known one leaves the cache, so the next LoadBundle fetches
    /// it again, and unloadObjects also forgets that bundle's cached objects.
    /// </summary>
    public void UnloadBundle(string bundleName, bool unloadObjects) 
    {
        AssetBundle bundle;
        if (!bundlesByName.TryGetValue(bundleName, out bundle))
            return;
        bundlesByName.Remove(bundleName);
        if (unloadObjects && bundle != null)
            cachedAssetBundleRequestResults.Remove(bundle);
    }

    /// <summary>
    /// A second call in a row changes nothing: it finds the held list empty and no held shared
    /// bundle, so the current shared bundle stays.
    /// </summary>
    public void ConsolodateBundles() 
    {
        // Bundles held through a transition become the loaded ones.
        LoadedBundles.AddRange(HeldLoadedBundles);
        HeldLoadedBundles.Clear();
        if (heldSharedBundle != null) {
            sharedMatBundle = heldSharedBundle;
            heldSharedBundle = null;
        }
    }

    public void LoadArtAndDesignBundles(
        string tilesetName,
        string[] bundleNames,
        ZoneSpawner.LoadedADPDelegate loadedCallback,
        bool loadArt,
        int zoneTileIndex)
    {
        // bundleNames holds the art bundle, then the design bundle.
        ArtDesignPair pair = new ArtDesignPair();
        pair.zoneTileIndex = zoneTileIndex;
        ArtDesignNamePair names = new ArtDesignNamePair();
        names.art = loadArt ? bundleNames[0] : "";
        // The design name is the last entry, so a one-name array serves for both. With loadArt
        // false, pair.art keeps its default. The callback runs once, with null objects for bundles
        // that failed.
        names.design = bundleNames[bundleNames.Length - 1];
        if (loadArt)
            pair.art = FirstGameObject(LoadBundle(tilesetName, names.art));
        pair.design = FirstGameObject(LoadBundle(tilesetName, names.design));
        loadedCallback(pair, names);
    }

    /// <summary>
    /// The tileset's bundle of that name from the asset server, kept by name once loaded; null
    /// where the server answers with an error.
    /// </summary>
    private AssetBundle LoadBundle(string tilesetName, string bundleName) {
        string name = tilesetName + "_" + bundleName;
        AssetBundle bundle;
        if (bundlesByName.TryGetValue(name, out bundle))
            return bundle;
        // The name stays listed only for the length of the request and is removed whether or not
        // the request fails.
        LoadingObjects.Add(name);
        WWW www = new WWW(string.Format("{0}{1}/{2}/{3}.unity3d?v={4}", url, LEVELS_PATH.TrimStart('/'), tilesetName, bundleName, BundleVersion));
        LoadingObjects.Remove(name);
        if (www.error != null) {
            Debug.LogWarning("AssetBundleLoader: " + name + " not loaded: " + www.error);
            return null;
        }
        bundle = www.assetBundle;
        bundlesByName[name] = bundle;
        // Only new fetches are held; a bundle found in the cache is not added again.
        HeldLoadedBundles.Add(new AssetBundleWithName(name, bundle));
        return bundle;
    }

    /// <summary>
    /// Null for a missing bundle or one holding no GameObject; otherwise the first entry LoadAll
    /// returns.
    /// </summary>
    private static GameObject FirstGameObject(AssetBundle bundle) {
        if (bundle == null)
            return null;
        Object[] loaded = bundle.LoadAll(typeof(GameObject));
        return loaded.Length > 0 ? (GameObject)loaded[0] : null;
    }

    /// <summary>
    /// The shared bundle is held, not made current, until ConsolodateBundles runs. With the default
    /// empty tileset name its cache key is "_shared". The callback gets the bundle even when it is
    /// null.
    /// </summary>
    public void LoadSharedBundle(string tileSetName = "", TilesetTransitionManager.ObjectLoadedDelegate loadedCallback = null)
    {
        AssetBundle bundle = LoadBundle(tileSetName, "shared");
        if (bundle != null)
            heldSharedBundle = new AssetBundleWithName(tileSetName + "_shared", bundle);
        if (loadedCallback != null)
            loadedCallback(bundle, TilesetTransitionManager.BundleType.SHARED_MATERIALS);
    }

    public void LoadDependencyBundle(
        string tilesetName,
        TilesetTransitionManager.ObjectLoadedDelegate loadedCallback,
        TilesetTransitionManager.BundleType bundleType,
        bool isTransition = false) 
    {
        // The zone list ships in Resources; the rest comes from the tileset's bundles.
        if (bundleType == TilesetTransitionManager.BundleType.ZONELIST) {
            // For tileset "forest" this loads "ZoneLists/TilesetForest_zones"; an empty name
            // throws at tilesetName[0].
            loadedCallback(Resources.Load<TextAsset>("ZoneLists/Tileset" + char.ToUpper(tilesetName[0]) + tilesetName.Substring(1) + "_zones"), bundleType);
            return;
        }
        // The bundle name is the enum name in lower case, e.g. SHARED_MATERIALS gives
        // "shared_materials".
        AssetBundle bundle = LoadBundle(tilesetName, bundleType.ToString().ToLower());
        // Outside a transition, the new bundle and any held ones become loaded at once. In a
        // transition they wait for a later ConsolodateBundles.
        if (!isTransition)
            ConsolodateBundles();
        Object[] loaded = bundle == null ? new Object[0] : bundle.LoadAll(typeof(Object));
        loadedCallback(loaded.Length > 0 ? loaded[0] : null, bundleType);
    }

    /// <summary>
    /// Same steps, but the callback gets every object, or an empty array when the bundle is
    /// missing. There is no zone-list branch, so ZONELIST is looked up as a bundle named
    /// "zonelist".
    /// </summary>
    public void LoadDependencyBundle(
        string tilesetName,
        TilesetTransitionManager.ObjectsLoadedDelegate loadedCallback,
        TilesetTransitionManager.BundleType bundleType,
        bool isTransition = false) {
        AssetBundle bundle = LoadBundle(tilesetName, bundleType.ToString().ToLower());
        if (!isTransition)
            ConsolodateBundles();
        loadedCallback(bundle == null ? new Object[0] : bundle.LoadAll(typeof(Object)), bundleType);
    }

    public void LoadBundleExplicit(
        string tilesetName,
        TilesetTransitionManager.ExplicitAssetBundleLoaded loadedCallback,
        TilesetTransitionManager.BundleType bundleType) {
        // Hands over the bundle itself, or null, and leaves it held without consolidating.
        loadedCallback(LoadBundle(tilesetName, bundleType.ToString().ToLower()));
    }

    public class AssetBundleGenerator {
        private AssetBundle bundle;
        
        // Originally wrote to avoid thread blocking, but doesn't help us as the main thread is still blocked - just gets more objects loaded
        private bool isDone;

        private Thread binaryLoadingThread;
        private volatile byte[] binaryData;
        private volatile bool gotBinaryData;
        private volatile string binaryDataPath;
        private const string DATA_PATH_FORMAT = "{0}/{1}/{2}.txt";

        public AssetBundleGenerator(string directory, string bundle) {
            // The data is read on its own thread, but the caller waits for it all the same.
            binaryDataPath = string.Format(DATA_PATH_FORMAT, Application.persistentDataPath, directory, bundle);
            binaryLoadingThread = new Thread(LoadBinaryData);
            binaryLoadingThread.Start();
            binaryLoadingThread.Join();
            if (gotBinaryData)
                this.bundle = AssetBundle.CreateFromMemoryImmediate(binaryData);
            isDone = true;
        }

        private void LoadBinaryData() {
            if (System.IO.File.Exists(binaryDataPath))
                binaryData = System.IO.File.ReadAllBytes(binaryDataPath);
            // A missing file leaves binaryData null, so gotBinaryData is false and no bundle is
            // built.
            gotBinaryData = binaryData != null;
        }
    }
}

public class AssetBundleLockManager {
    private const float DEADLOCK_THRESHOLD_SECONDS = 10.0f;
    private static string lockContext;
    private static object lockHolder;
    private static bool isLockAvailable = false;

    /// <summary>
    /// ReadyForNextBundle calls this after clearing the pending names, so the lock is marked free
    /// once nothing is loading.
    /// </summary>
    public static void ReleaseLock() {
        lockHolder = null;
        lockContext = null;
        isLockAvailable = true;
    }
}
