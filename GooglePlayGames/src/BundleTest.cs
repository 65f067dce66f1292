/*
 * Test scene setup. The listed components come along with it, and on start the zone spawner is
 * given a tileset name and started. Dependency bundles are then requested by name.
 */
using UnityEngine;

[RequireComponent(typeof(Loader))]
[RequireComponent(typeof(AssetBundleLoader))]
[RequireComponent(typeof(ZoneSpawner))]
[RequireComponent(typeof(TilesetTransitionManager))]
[RequireComponent(typeof(BeatManager))]
[RequireComponent(typeof(RacerFactory))]
[RequireComponent(typeof(CoroutineScheduler))]
public class BundleTest : BaseMonoBehaviour
{
    public BundleTest()
    {
    }

    void Start()
    {
        // For entire tilesets
        ZoneSpawner.Instance.tileSetName = "pier5";
        // Init reruns the spawner's start, so the tileset name has to be set before this call.
        ZoneSpawner.Instance.Init();

        TilesetTransitionManager.Instance.LoadDependencyBundles("endtutorial_pier", true);

    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 300, 150), "Text"))
        {
        }
    }
}
