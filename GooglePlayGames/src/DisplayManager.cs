using System;
using UnityEngine;

/// <summary>
/// Shows the 3D rider or glider on a display under a target. The model (tagged Rider or Glider,
/// with its Animator and PlayerAnimator) is built inside a display holder, and the holder is handed
/// to the callback, which takes the model out and may destroy the holder.
/// </summary>
public class DisplayManager
{
	private static readonly DisplayManager instance = new DisplayManager();

	public static DisplayManager GetInstance()
	{
		return instance;
	}

	public void PushTargetToRiderDisplay(Transform target, Action<GameObject> onCreated)
	{
		onCreated(CreateDisplay(target, "Rider"));
	}

	public void PushTargetToGliderDisplay(Transform target, Action<GameObject> onCreated)
	{
		onCreated(CreateDisplay(target, "Glider"));
	}

	private static GameObject CreateDisplay(Transform target, string tag)
	{
		GameObject holder = new GameObject(tag + "Display");
		holder.transform.parent = target;
		GameObject model = new GameObject(tag);
		model.tag = tag;
		model.transform.parent = holder.transform;
		model.AddComponent<Animator>();
		model.AddComponent<PlayerAnimator>();
		return holder;
	}
}
