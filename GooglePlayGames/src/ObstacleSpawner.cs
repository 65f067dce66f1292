using System;
using System.Collections.Generic;
using FathomSchema;
using UnityEngine;
#if UNITY_EDITOR
using UnityEditor;
#endif

// Theme-dependent obstacle spawning
public class ObstacleSpawner : MonoBehaviour
{
    private const string OBSTACLE_PATH_FORMAT = "Assets/Art/Environment/{0}/Obstacles_{1}/{2}.prefab";
	private const string DEFAULT_TILESET = "BendingGrasslands";
    public const string DEFAULT_THEME = "A";
    private const string DESIGN_CONTAINER_NAME = "design";
	public const string OBSTACLE_VARIANT_PREFIX = "Variation_";

	// spawn script specifies variations of an obstacle stub
	// upon asset bundle load, we Instantiate(variation) instead of Instantiate(stub)
	// this method is used to tag variations before serialization, so we know what to throw out and replace
	public static void TagObstacleVariants(Transform designContainer)
	{
		foreach (ObstacleStub stub in designContainer.GetComponentsInChildren<ObstacleStub>(true))
		{
			foreach (Transform variant in stub.transform)
			{
				if (!variant.name.StartsWith(OBSTACLE_VARIANT_PREFIX))
					variant.name = OBSTACLE_VARIANT_PREFIX + variant.name;
			}
		}
	}

	public static void ReparentDetachedDesignVariations(Transform designContainer, List<Transform> detachedChildren)
	{
		foreach (Transform child in detachedChildren)
			child.parent = designContainer;
		detachedChildren.Clear();
	}

	// in playmode, use normal ass destroy function
	// in editmode use destroy immediate
	public static void EditorSafeDestroy(GameObject obj)
	{
		if (Application.isPlaying)
			Destroy(obj);
		else
			DestroyImmediate(obj);
	}
}
