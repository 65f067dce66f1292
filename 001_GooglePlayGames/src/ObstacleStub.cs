using System.Collections.Generic;
using UnityEngine;

public class ObstacleStub : BaseMonoBehaviour
{
    public delegate void ObstacleRequestCallback();

    /// <summary>
    /// One possible look for an obstacle, with its chance of being picked.
    /// </summary>
    public class VariationListing
    {
        public string variationName;
        public double chance;

        /// <summary>
        /// The field is a double, so the float argument widens without loss.
        /// </summary>
        public VariationListing(string _variationName, float _chance)
        {}

        public VariationListing(){}
    }

    public const string OBSTACLE_ART_LOADED = "obstacleArtLoaded";

    // Max rendering distance
    private const float RENDERING_DISTANCE = 350.0f;
    // Max cache count
    private const int MAX_CACHE_COUNT = 3;
    // Obstacle id format: (tileset name)_(theme name)
    public const string OBSTACLE_ASSET_NAME_FORMAT = "{0}_{1}";
    // Asset path format: (root)(tileset name)(obstacles)(theme name)(mesh)
    public const string OBSTACLE_ASSET_PATH_FORMAT = "Assets/Art/Environment/{0}/Obstacles_{1}/{2}.prefab";

    // Asset bundle information
    private static AssetBundle obstacleAssetBundle = null;//the obstacle asset bundle should be set on app load
    /// <summary>
    /// Static, so one bundle is shared by every stub.
    /// </summary>
    public static AssetBundle ObstacleAssetBundle{set{}}
    /// <summary>
    /// Tileset and theme fill the name and path formats; BendingGrasslands with theme A gives
    /// BendingGrasslands_A and the folder Obstacles_A.
    /// </summary>
    public string tilesetName;
    public string themeName;
    public string meshName;
    public int designChoice;
    
    /// <summary>
    /// Paired with variationChances by index; keep both lists the same length.
    /// </summary>
    public List<string> variationNames;
    public List<float> variationChances;
    public bool forceVisible;
    
    // Each unique name has all the available variation lists for that art/level target
    private static Dictionary<string, List<VariationListing>> variationListings = new Dictionary<string, List<VariationListing>>();
                        
    // General Requirement Functionality
    private string artName; // The art name used to load asset bundle
    private GameObject art; // The cached reference to the art we spawned
            
    // Asset Bundle Loading, Variation Stuff
    private static List<string> currentLoadingRequests = new List<string>(); // keys into our loaded resources cache
    /// <summary>
    /// Static, so this flag is shared by all stubs, not kept per instance.
    /// </summary>
    private static bool obstacleLoading;
    
    private void SkinObstaclesForTheme(string theme)
	{}
	
	private void LoadArt()
	{}
	
	/// <summary>
	/// Static, so it can only work with the shared static tables, not one stub's fields.
	/// </summary>
	private static void ParseVariationsList()
	{}
	
	private void InstantiateArt(GameObject loadedArt)
	{}
	  
	/// <summary>
	/// Runs every frame on every stub, so keep the work here small.
	/// </summary>
	void Update  () 
	{}
}
