using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Where the AI racers are: each one's distance from the player and the spline it rides, and the
/// player's opponent from another device.
/// </summary>
public static class AIRacerManager
{
	public static List<AIProximityBar.RacerPosition> RacerPositions
	{
		get
		{
			List<AIProximityBar.RacerPosition> positions = new List<AIProximityBar.RacerPosition>();
			Vector3 player = GameManager.Instance.mPlayer.transform.position;
			foreach (AIControl ai in Object.FindObjectsOfType<AIControl>())
			{
				float distance = (ai.transform.position - player).magnitude;
				AIProximityBar.RacerPosition position = new AIProximityBar.RacerPosition();
				position.racer = ai.gameObject;
				position.distanceSqr = distance * distance;
				position.splineIndex = ai.GetComponent<SplineMover>().currentSpline.splineIndex;
				positions.Add(position);
			}
			return positions;
		}
	}

	/// <summary>
	/// The racer steered from another device, or null when the race has none.
	/// </summary>
	public static GameObject GetPlayerOpponent()
	{
		RemoteGlidewing remote = Object.FindObjectOfType<RemoteGlidewing>();
		return remote != null ? remote.gameObject : null;
	}
}
