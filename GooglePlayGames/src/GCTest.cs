/*
 * Shows managed heap size in kilobytes, read without forcing a collection, next to a button that
 * forces one.
 */
using UnityEngine;

public class GCTest : MonoBehaviour
{
    public GCTest()
    {
    }

    void OnGUI()
    {
        GUILayout.Label("Managed memory: " + System.GC.GetTotalMemory(false) / 1024 + " KB");
        if (GUILayout.Button("Collect"))
        {
            System.GC.Collect();
        }
    }
}
