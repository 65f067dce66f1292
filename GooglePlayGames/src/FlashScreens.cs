using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlashScreens : BaseMonoBehaviour {

	private static FlashScreens instance;

	private void Awake () {

		// See if we need to show flash screens
		if (instance != null) {
			// Destroys only this component, not its GameObject.
			Destroy (this);
		}
		else
			instance = this;
	}

	private IEnumerator FadeInFlashScreens (GameObject flashScreen) {

		int numChildren = flashScreen.transform.childCount;

		List<GameObject> childrenContainers = new List<GameObject> (numChildren);
		Transform child = null;
		int currentChild;

		// Grab all the children
		for (currentChild = 0; currentChild < numChildren; currentChild++) {
			child = flashScreen.transform.GetChild (currentChild);
			// Every child starts transparent, so each appears only when its turn comes.
			child.renderer.material.SetFloat ("_Alpha", 0);
			childrenContainers.Add (child.gameObject);
		}

		tk2dCamera camera = tk2dCamera.CameraForLayer (Layers.HUD_LAYER);

		// Loop through all the children starting with index 0
		int currentIndex = 0;
		while (currentIndex < numChildren) {

			// Get child by current index
			child = childrenContainers [currentIndex].transform;

			// Load in the new screen
			if (camera != null) {
				Vector3 pos = child.localPosition;
				// Shifted in z by the near clip distance for the fade and shifted back afterwards;
				// the two moves must stay paired.
				child.localPosition = new Vector3 (pos.x, pos.y, pos.z + camera.cameras [0].nearClipPlane);
			}

			// Fade in over three seconds
			float timeSpent = 3;
			bool isOk = true;
			while (isOk) {
				timeSpent -= RealTime.deltaTime;
				if (timeSpent > 0) {
					// With 1.5 of 3 seconds left, alpha is 0.5.
					child.renderer.material.SetFloat ("_Alpha", 1 - (timeSpent / 3));
				} else {
					child.renderer.material.SetFloat ("_Alpha", 1);
					isOk = false;
				}
				yield return null;
			}

			if (camera != null) {
				Vector3 pos = child.localPosition;
				child.localPosition = new Vector3 (pos.x, pos.y, pos.z - camera.cameras [0].nearClipPlane);
			}
			
			
			// Each screen takes about 6 seconds: 3 to fade in and 3 held.
			yield return new WaitForSeconds (3.0f); //Delay the swap


			currentIndex++;	
		}

		Destroy (flashScreen);

	}
}
