using System.Collections.Generic;
using FathomSchema;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif


public class DesignSpawner : MonoBehaviour
{
    public static List<string> VALID_CHILDREN = null;

    /// <summary>
    /// Places a copy of the named design tile, loaded from Resources, among the zone spawner's tiles.
    /// </summary>
    public void LoadDesignFromResources(string designName)
    {
        ZoneSpawner.Instance.InstantiatedTiles.Add((GameObject)Instantiate(Resources.Load(designName)));
    }
}
