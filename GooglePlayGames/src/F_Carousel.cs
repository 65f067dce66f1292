using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A row of elements, spacing apart along x, that can be brought to the centre one at a time.
/// </summary>
public class F_Carousel : MonoBehaviour
{
	public float spacing = 1f;

	private readonly List<F_CarouselItem> items = new List<F_CarouselItem>();

	/// <summary>
	/// Adds a copy of the template as the last element and returns it.
	/// </summary>
	public GameObject AddElementFromTemplate(GameObject template)
	{
		GameObject element = (GameObject)Instantiate(template);
		element.transform.parent = transform;
		element.transform.localPosition = new Vector3(items.Count * spacing, 0f, 0f);
		items.Add(element.AddComponent<F_CarouselItem>());
		return element;
	}

	/// <summary>
	/// Moves the elements so that the given one is at the centre.
	/// </summary>
	public void GoTo(F_CarouselItem item)
	{
		int centre = items.IndexOf(item);
		for (int i = 0; i < items.Count; i++)
			items[i].transform.localPosition = new Vector3((i - centre) * spacing, 0f, 0f);
	}
}
