using UnityEngine;

public class ObstacleArtHook : BaseMonoBehaviour {

	public ObstacleType obstacleType;
	public GameObject artToReplace;
	
	public void SetArtwork(GameObject newArt) {
	}
}
