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
        {
            variationName = _variationName;
            chance = _chance;
        }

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
    public static AssetBundle ObstacleAssetBundle{set{ obstacleAssetBundle = value; }}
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
	{
		themeName = theme;
		if (art != null)
			Destroy(art);
		art = null;
		artName = null;
	}
	
	/// <summary>
	/// Picks the look by the variations' chances and takes its art from the obstacle bundle.
	/// </summary>
	private void LoadArt()
	{
		artName = string.Format(OBSTACLE_ASSET_NAME_FORMAT, tilesetName, themeName);
		if (!variationListings.ContainsKey(artName))
		{
			List<VariationListing> listings = new List<VariationListing>();
			for (int i = 0; i < variationNames.Count && i < variationChances.Count; i++)
				listings.Add(new VariationListing(variationNames[i], variationChances[i]));
			variationListings[artName] = listings;
			ParseVariationsList();
		}

		string variation = meshName;
		double roll = Random.value;
		foreach (VariationListing listing in variationListings[artName])
		{
			if (roll < listing.chance)
			{
				variation = listing.variationName;
				break;
			}
			roll -= listing.chance;
		}

		// The bundle is set when the app loads; without it, or while too many loads are under way,
		// the stub stays bare.
		if (obstacleAssetBundle == null || currentLoadingRequests.Count >= MAX_CACHE_COUNT)
			return;
		string path = string.Format(OBSTACLE_ASSET_PATH_FORMAT, tilesetName, themeName, variation);
		currentLoadingRequests.Add(path);
		obstacleLoading = true;
		GameObject loaded = null;
		foreach (Object asset in obstacleAssetBundle.LoadAll(typeof(GameObject)))
		{
			if (asset.name == variation)
				loaded = asset as GameObject;
		}
		currentLoadingRequests.Remove(path);
		obstacleLoading = currentLoadingRequests.Count > 0;
		InstantiateArt(loaded);
	}
	
	/// <summary>
	/// Static, so it can only work with the shared static tables, not one stub's fields.
	/// </summary>
	private static void ParseVariationsList()
	{
		// Each table's chances are scaled to add up to one.
		foreach (List<VariationListing> listings in variationListings.Values)
		{
			double total = 0;
			foreach (VariationListing listing in listings)
				total += listing.chance;
			if (total <= 0)
				continue;
			foreach (VariationListing listing in listings)
				listing.chance /= total;
		}
	}
	
	private void InstantiateArt(GameObject loadedArt)
	{
		if (loadedArt == null)
			return;
		art = (GameObject)Instantiate(loadedArt);
		art.transform.parent = transform;
		art.transform.localPosition = Vector3.zero;
		art.transform.localRotation = Quaternion.identity;
		F_EventManager.SendEvent(OBSTACLE_ART_LOADED, new EventParamsInfo(art) { sender = gameObject });
	}
	  
	/// <summary>
	/// Runs every frame on every stub, so keep the work here small.
	/// </summary>
	void Update  () 
	{
		if (artName == null && !obstacleLoading)
			LoadArt();
		if (art == null)
			return;

		// Art beyond the rendering distance from the player is hidden.
		GameObject player = GameObject.FindGameObjectWithTag(DashConstants.PLAYER);
		bool visible = forceVisible || player == null || (player.transform.position - transform.position).magnitude < RENDERING_DISTANCE;
		if (art.activeSelf != visible)
			art.SetActive(visible);
	}
}
