using System;
using FathomSchema;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Random = System.Random;

public class ArtSpawner : ScriptableObject
{
}
