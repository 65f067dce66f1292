using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Reached through SingletonManager, so one loader serves the whole game.
/// </summary>
public class AssetBundleLoader : SingletonManager<AssetBundleLoader>
{
    public const string LEVELS_PATH = "/Art/Environment";
    public const string ZONELIST_FILENAME = "dzones.txt";

    public const string ASSET_BUNDLE_SERVER = "http://www.assets.example/gameSPN/SPDash/";

    private string url;

    public int BundleVersion = 1;

    private List<string> LoadingObjects = new List<string>();

    /// <summary>
    /// Pairs a bundle with the name it was loaded under.
    /// </summary>
    class AssetBundleWithName {
        private string assetBundleName;
        private AssetBundle bundle;

        public AssetBundleWithName(string _assetBundleName, AssetBundle _bundle) {
            assetBundleName = _assetBundleName;
            bundle = _bundle;
        }
    }

    /// <summary>
    /// Static, so these outlive any single loader instance and are shared by all of them.
    /// </summary>
    private static AssetBundleWithName sharedMatBundle = null;
    private static AssetBundleWithName sharedMeshBundle;
    private Dictionary<string, AssetBundle> bundlesByName = new Dictionary<string, AssetBundle>();

    private static List<AssetBundleWithName> LoadedBundles = new List<AssetBundleWithName>();
    private static List<AssetBundleWithName> HeldLoadedBundles = new List<AssetBundleWithName>();

    /// <summary>
    /// Cached objects are keyed first by bundle and then by object name.
    /// </summary>
    protected static Dictionary<AssetBundle, Dictionary<string, GameObject>> cachedAssetBundleRequestResults = new Dictionary<AssetBundle, Dictionary<string, GameObject>>();

    private static AssetBundleWithName heldSharedBundle; 

    protected override void Awake() {
    }

    public void ReadyForNextBundle() {
    }

    public void UnloadBundles(
        bool unloadDependencies = false,
        bool unloadShared = false,
        bool unloadLoadedObjects = false) 
    {
    }

    public void UnloadBundle(string bundleName, bool unloadObjects) 
    {
    }

    public void ConsolodateBundles() 
    {
    }

    public void LoadArtAndDesignBundles(
        string tilesetName,
        string[] bundleNames,
        ZoneSpawner.LoadedADPDelegate loadedCallback,
        bool loadArt,
        int zoneTileIndex)
    {
    }

    public void LoadSharedBundle(string tileSetName = "", TilesetTransitionManager.ObjectLoadedDelegate loadedCallback = null)
    {
    }

    public void LoadDependencyBundle(
        string tilesetName,
        TilesetTransitionManager.ObjectLoadedDelegate loadedCallback,
        TilesetTransitionManager.BundleType bundleType,
        bool isTransition = false) 
    {
    }

    public void LoadDependencyBundle(
        string tilesetName,
        TilesetTransitionManager.ObjectsLoadedDelegate loadedCallback,
        TilesetTransitionManager.BundleType bundleType,
        bool isTransition = false) {
    }

    public void LoadBundleExplicit(
        string tilesetName,
        TilesetTransitionManager.ExplicitAssetBundleLoaded loadedCallback,
        TilesetTransitionManager.BundleType bundleType) {
    }

    public class AssetBundleGenerator {
        private AssetBundle bundle;
        
        // Originally wrote to avoid thread blocking, but doesn't help us as the main thread is still blocked - just gets more objects loaded
        private bool isDone;

        private Thread binaryLoadingThread;
        /// <summary>
        /// Volatile because binaryLoadingThread writes these while the main thread reads them.
        /// </summary>
        private volatile byte[] binaryData;
        private volatile bool gotBinaryData;
        private volatile string binaryDataPath;
        /// <summary>
        /// Three parts joined by slashes plus an extension: "a", "b", "c" gives "a/b/c.txt".
        /// </summary>
        private const string DATA_PATH_FORMAT = "{0}/{1}/{2}.txt";

        public AssetBundleGenerator(string directory, string bundle) {
        }

        private void LoadBinaryData() {
        }
    }
}

/// <summary>
/// All of its state is static, so there is one lock for the whole process.
/// </summary>
public class AssetBundleLockManager {
    private const float DEADLOCK_THRESHOLD_SECONDS = 10.0f;
    private static string lockContext;
    private static object lockHolder;
    /// <summary>
    /// Starts false, so the lock is unavailable until something sets it.
    /// </summary>
    private static bool isLockAvailable = false;

    public static void ReleaseLock() {
    }
}
