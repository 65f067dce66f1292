// Stand-in for NGUI's NGUITools: the helpers for making, finding, showing and removing objects.
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under the parent, on the parent's layer, at the parent's origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = (GameObject)Object.Instantiate(prefab);
		Transform t = child.transform;
		t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		child.layer = parent.layer;
		return child;
	}

	// Moves the child under the parent at once; a null parent makes it a root object.
	public static void SetParent(GameObject parent, GameObject child)
	{
		child.transform.SetParent(parent == null ? null : parent.transform, false);
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go.GetComponentInParent<T>();
	}

	// A GameObject leaves its parent at once, and is destroyed at the end of the frame.
	public static void Destroy(Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null)
			go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate(Object obj)
	{
		Object.DestroyImmediate(obj);
	}
}
