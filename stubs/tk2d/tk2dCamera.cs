// Stand-in for 2D Toolkit's tk2dCamera: keeps its resolution settings on a Unity camera, renders nothing.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public struct Resolution
	{
		public float aspect;
	}

	public int nativeResolutionWidth;
	public int nativeResolutionHeight;
	public float minOrthoSizeForFullResolution;

	// A tk2dCamera requires a Camera, which Unity adds with it; so does the stand-in.
	public tk2dCamera()
	{
		if (camera == null)
			gameObject.AddComponent<Camera>();
	}

	public static tk2dCamera Inst
	{
		get { return FindObjectOfType<tk2dCamera>(); }
	}

	// Unity cameras here have no culling mask, so the camera for a layer is the one on that layer.
	public static tk2dCamera CameraForLayer(int layer)
	{
		foreach (tk2dCamera found in FindObjectsOfType<tk2dCamera>())
			if (found.gameObject.layer == layer)
				return found;
		return null;
	}

	public Camera[] cameras
	{
		get { return new[] { camera }; }
	}

	public Resolution screenResolution
	{
		get { return new Resolution { aspect = (float)Screen.width / Screen.height }; }
	}

	// The height of the view, in world units, at the given distance from the camera.
	public float GetSizeAtDistance(float distance)
	{
		Camera view = camera;
		return view.orthographic ? 2f * view.orthographicSize : 2f * distance * (float)System.Math.Tan(view.fieldOfView * System.Math.PI / 360);
	}
}
