/*
 * Resizes a sliced background sprite to a content height, sets the top and bottom masks, and
 * reruns its scroll areas' setup for the new size.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlicedSpriteSizeAdjustment : MonoBehaviour {

	[SerializeField] private tk2dSlicedSprite spriteToAdjust;
	[SerializeField] private List<tk2dUIScrollableArea> scrollAreas;
	[SerializeField] private float contentHeight;
	[SerializeField] private tk2dUIMask topMask, bottomMask;
	private tk2dCamera cam;
	public float ContentHeight
	{
		set {
			contentHeight = value;

			float windowHeight = contentHeight;

			Vector2 spriteSize = spriteToAdjust.dimensions;
			spriteSize.y = windowHeight;
			spriteToAdjust.dimensions = spriteSize;

			Vector3 spritePosition = spriteToAdjust.transform.localPosition;
			// The sprite moves up by half its height; a height of 400 puts it at y 200.
			spritePosition.y = spriteSize.y / 2;
			spriteToAdjust.transform.localPosition = spritePosition;

			topMask.HeightInPixels = (int) CameraMask.GetScreenRelativeHaf().y;
			bottomMask.HeightInPixels = (int)(spriteToAdjust.transform.localPosition.y * 2 - spriteToAdjust.dimensions.y);

			RefreshScroll();

		}
		
	}

	// Use this for initialization
	void Start () {

		RefreshScroll();

	}
	
	private void RefreshScroll()
	{
		FindCamera();
		foreach (var scrollArea in scrollAreas)
		{
			// Each area's Start is rerun after a resize, as well as once when this component
			// starts.
			scrollArea.Start();
		}

	}

	new private void FindCamera()
	{
		// The camera is looked up once among the sprite's parents and cached; a missing camera is
		// only logged.
		if (cam == null)
		{
			cam = NGUITools.FindInParents<tk2dCamera>(spriteToAdjust.gameObject);
		}

		// Setup is not correct if the camera is still not found. This is very serious and shouldbe noted with exception
		if (cam == null)
		{
			Debug.LogError("FindCamers failed. Reay exception");
		}
	}
}
