/*
 * Logs a line just before the camera it is attached to renders.
 */
using UnityEngine;

public class CaptureFrame : MonoBehaviour {
	
	void OnPreRender ()
	{
		Debug.Log ("OnPreRender called");
	}
}
