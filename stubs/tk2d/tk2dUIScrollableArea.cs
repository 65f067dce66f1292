// Stand-in for 2D Toolkit's tk2dUIScrollableArea: keeps the content's length and the scroll position;
// nothing is drawn or dragged.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float scrollWheelSpeed;

	public float ContentLength { get; set; }

	// Nothing is drawn to measure, so the content is as long as it was said to be.
	public float ContentHeight
	{
		get { return ContentLength; }
	}

	// The furthest the content can be scrolled.
	public float ClampLength
	{
		get { return ContentLength; }
	}

	public Vector2 ScrollOffset { get; set; }

	// How far the content is scrolled.
	public Vector2 contentPixels
	{
		get { return ScrollOffset; }
	}

	public void SetContentLength(float length)
	{
		ContentLength = length;
	}

	// Sets the area up again after its size changed; it keeps no layout, so there is nothing to redo.
	public void Start()
	{
	}

	// Scrolls back to the top.
	public void Reset()
	{
		ScrollOffset = new Vector2(0f, 0f);
	}
}
