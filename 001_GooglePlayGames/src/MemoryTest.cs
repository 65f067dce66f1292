using UnityEngine;

public class MemoryTest : BaseMonoBehaviour
{
    private bool tilesetLoaded;

    /// <summary>
    /// Unity builds MonoBehaviours itself, so tilesetLoaded starts false here.
    /// </summary>
    public MemoryTest()
    {
    }

    void OnGUI()
    {
        GUILayout.Label("Managed memory: " + System.GC.GetTotalMemory(false) / 1024 + " KB");
        if (!tilesetLoaded && GUILayout.Button("Load tileset"))
        {
            ZoneSpawner.Instance.Init();
            tilesetLoaded = true;
        }
        else if (tilesetLoaded && GUILayout.Button("Unload tileset"))
        {
            ZoneSpawner.Instance.ClearAllTiles(false);
            System.GC.Collect();
            tilesetLoaded = false;
        }
    }
}
