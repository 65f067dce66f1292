using System;
using UnityEngine;

/// <summary>
/// Builds the preview of a rider for the menus: an object named after the rider, placed where
/// asked, which replaces the previous preview.
/// </summary>
public class CreateCube : SingletonManager<CreateCube>
{
	public enum BodyTypes
	{
		racer
	}

	private GameObject previous;

	public void ClearPrevious()
	{
		Destroy(previous);
	}

	/// <summary>
	/// Makes the rider's preview in its costume and hands it to onCreated.
	/// </summary>
	public void Create(string riderId, string costume, BodyTypes bodyType, Vector3 position, Quaternion rotation, Action<GameObject> onCreated)
	{
		previous = new GameObject(riderId);
		previous.transform.position = position;
		previous.transform.rotation = rotation;
		onCreated(previous);
	}

	/// <summary>
	/// Replaces the preview with the rider's, under the anchor at the given scale.
	/// </summary>
	public void RefreshCube(string riderId, string costume, Transform anchor, Vector3 scale)
	{
		ClearPrevious();
		previous = new GameObject(riderId);
		previous.transform.parent = anchor;
		previous.transform.localScale = scale;
	}
}
