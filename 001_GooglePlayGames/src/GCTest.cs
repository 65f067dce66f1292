using UnityEngine;

public class GCTest : MonoBehaviour
{
    /// <summary>
    /// Unity builds MonoBehaviours itself, so the constructor does no setup.
    /// </summary>
    public GCTest()
    {
    }

    void OnGUI()
    {
    }
}
