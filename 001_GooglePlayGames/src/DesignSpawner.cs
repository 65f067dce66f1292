using System.Collections.Generic;
using FathomSchema;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif


public class DesignSpawner : ScriptableObject
{
    public static List<string> VALID_CHILDREN = null;
}
