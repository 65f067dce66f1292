using UnityEngine;

/// <summary>
/// Records the player's path: where the level starts and whether recording is on.
/// </summary>
public class HovercraftPathRecorder : SingletonManager<HovercraftPathRecorder>
{
	public bool recording;
	public Vector3 startPosition;

	public void StartRecordingHovercraft()
	{
		recording = true;
	}

	public void RecordStartPosition(Node startNode)
	{
		startPosition = startNode.transform.position;
	}
}
