/*
 * Plays one environmental sound, chosen by weight, after a random delay when audio starts, and
 * when it stops sends an end event for every listed sound, naming each by its enum name in
 * EventManager events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomAudioDispatcher : AudioDispatcher
{
	public float maxRandomDelay;
	public List<DashConstants.Sound> soundsToPlay = new List<DashConstants.Sound>();
	public List<float> soundWeights = new List<float>();
	
	protected override void StartAudio()
	{
		if (soundsToPlay.Count == 0)
			return;
		// One of the sounds, drawn by its weight, after up to maxRandomDelay seconds.
		float total = 0f;
		foreach (float weight in soundWeights)
			total += weight;
		float pick = Random.Range(0f, total);
		int chosen = 0;
		// Subtracts each weight until pick falls within one, and the last sound takes any
		// remainder; with weights 1 and 3, a pick of 2.5 passes index 0 and lands on index 1.
		while (chosen < soundsToPlay.Count - 1 && pick >= soundWeights[chosen])
		{
			pick -= soundWeights[chosen];
			chosen++;
		}
		StartCoroutine(PlayAfterDelay(soundsToPlay[chosen].ToString(), Random.Range(0f, maxRandomDelay)));
	}

	private IEnumerator PlayAfterDelay(string fileName, float delay)
	{
		yield return new WaitForSeconds(delay);
		EventManager.Instance.SendEvent(SPD_AudioLogic.ENVIRONMENTAL_AUDIO, new EventParamsInfo().Add("fileName", fileName));
	}

	protected override void StopAudio()
	{
		// Cancels delayed plays still waiting, so none starts after the stop.
		StopAllCoroutines();
		foreach (DashConstants.Sound sound in soundsToPlay)
			EventManager.Instance.SendEvent(SPD_AudioLogic.END_ENVIRONMENTAL_AUDIO, new EventParamsInfo().Add("fileName", sound.ToString()));
	}
}
