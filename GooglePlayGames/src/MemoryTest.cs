/*
 * Memory check for tilesets. It shows managed heap size and toggles between loading a tileset and
 * clearing every tile at once, then collecting.
 */
using UnityEngine;

public class MemoryTest : BaseMonoBehaviour
{
    private bool tilesetLoaded;

    public MemoryTest()
    {
    }

    void OnGUI()
    {
        GUILayout.Label("Managed memory: " + System.GC.GetTotalMemory(false) / 1024 + " KB");
        if (!tilesetLoaded && GUILayout.Button("Load tileset"))
        {
            // A new spawner loads the tileset as it starts; one already started loads it again.
            ZoneSpawner spawner = (ZoneSpawner)FindObjectOfType(typeof(ZoneSpawner));
            if (spawner == null)
                new GameObject("ZoneSpawner").AddComponent<ZoneSpawner>();
            else
                spawner.Init();
            tilesetLoaded = true;
        }
        else if (tilesetLoaded && GUILayout.Button("Unload tileset"))
        {
            // Passing false takes the immediate path, so tiles are destroyed now rather than over
            // later frames.
            ZoneSpawner.Instance.ClearAllTiles(false);
            System.GC.Collect();
            tilesetLoaded = false;
        }
    }
}
