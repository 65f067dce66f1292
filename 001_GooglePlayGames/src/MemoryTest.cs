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
    }
}
