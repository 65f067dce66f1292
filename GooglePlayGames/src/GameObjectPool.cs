using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pool of coin objects shared by every coin spawner: copies of one template, made
/// populateAmount at a time when none is free, kept inactive for reuse up to size.
/// </summary>
public class GameObjectPool
{
	private readonly GameObject template;
	private readonly int size;
	private readonly int populateAmount;
	private readonly System.Action<GameObject> initialize;
	private readonly List<GameObject> free = new List<GameObject>();

	/// <summary>
	/// initialize runs once on each copy made.
	/// </summary>
	public GameObjectPool(GameObject template, int size, int populateAmount, System.Action<GameObject> initialize)
	{
		this.template = template;
		this.size = size;
		this.populateAmount = populateAmount;
		this.initialize = initialize;
	}

	public GameObject Get()
	{
		free.RemoveAll(o => o == null);
		if (free.Count == 0)
		{
			for (int i = 0; i < populateAmount; i++)
			{
				GameObject copy = (GameObject)Object.Instantiate(template);
				copy.SetActive(false);
				initialize(copy);
				free.Add(copy);
			}
		}
		GameObject taken = free[free.Count - 1];
		free.RemoveAt(free.Count - 1);
		return taken;
	}

	public void Release(GameObject o)
	{
		if (free.Count < size)
			free.Add(o);
		else
			Object.Destroy(o);
	}

	public void Destroy()
	{
		foreach (GameObject o in free)
			Object.Destroy(o);
		free.Clear();
	}
}
