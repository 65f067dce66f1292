using System.Collections.Generic;
using UnityEngine;

public class RandomAudioDispatcher : AudioDispatcher
{
	public float maxRandomDelay;
	public List<DashConstants.Sound> soundsToPlay = new List<DashConstants.Sound>();
	public List<float> soundWeights = new List<float>();
	
	protected override void StartAudio()
	{
	}

	protected override void StopAudio()
	{
	}
}
