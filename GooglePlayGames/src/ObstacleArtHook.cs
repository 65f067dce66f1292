/*
 * Replaces an obstacle's artwork at runtime: each call clones the given prefab at the current
 * art's pose, destroys the current art and keeps the clone for the next swap.
 */
using UnityEngine;

public class ObstacleArtHook : BaseMonoBehaviour {

	public ObstacleType obstacleType;
	public GameObject artToReplace;
	
	public void SetArtwork(GameObject newArt) {
		// The new art takes the old art's place, which goes.
		Transform place = artToReplace != null ? artToReplace.transform : transform;
		GameObject art = (GameObject)Instantiate(newArt, place.position, place.rotation);
		// With no art set, the clone takes this object's pose and becomes its child.
		art.transform.parent = artToReplace != null ? artToReplace.transform.parent : transform;
		if (artToReplace != null)
			Destroy(artToReplace);
		artToReplace = art;
	}
}
