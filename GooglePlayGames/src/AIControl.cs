using UnityEngine;

/// <summary>
/// Steers an AI racer and tells its abilities where it stands in the race.
/// </summary>
public class AIControl : BaseMonoBehaviour
{
	/// <summary>
	/// How many racers have covered less of the track than this one.
	/// </summary>
	public int GetNumCarsBehind()
	{
		TrackGlidewing self = GetComponent<TrackGlidewing>();
		int behind = 0;
		foreach (TrackGlidewing racer in FindObjectsOfType<TrackGlidewing>())
		{
			if (racer != self && racer.Distance < self.Distance)
				behind++;
		}
		return behind;
	}
}
