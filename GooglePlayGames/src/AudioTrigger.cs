/*
 * When an object tagged as the player enters this trigger, switches the background music. The
 * value is the one paired with the loaded level's name in two parallel lists, or else the first.
 * With useCurve set, the change crossfades over crossfadeTime.
 */
using UnityEngine;
using System.Collections.Generic;

[DisallowMultipleComponent]
public class AudioTrigger : MonoBehaviour
{
	[SerializeField]
	public List<string> musicKeys;
	public List<DashConstants.BackgroundMusic> musicValues;
	
	public float crossfadeTime;
	public bool useCurve;
	public AnimationCurve outCurve;
	public AnimationCurve inCurve;
	
	
	private void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag(DashConstants.PLAYER) || musicValues.Count == 0)
			return;
		// The music paired with the level being played, or else the first one.
		int index = musicKeys.IndexOf(Application.loadedLevelName);
		string music = musicValues[index >= 0 ? index : 0].ToString();
		if (useCurve)
			BackgroundMusicPlayer.Instance.ChangeMusicWithCurve(music, crossfadeTime);
		else
			BackgroundMusicPlayer.Instance.ChangeMusic(music);
	}
	
	/// <summary>
	/// Keeps the lists aligned: an existing key gets its value replaced, and a new key is appended
	/// together with its value.
	/// </summary>
	public void SetMusicByKey(string key, DashConstants.BackgroundMusic value)
	{
		int index = musicKeys.IndexOf(key);
		if (index >= 0)
		{
			musicValues[index] = value;
			return;
		}
		musicKeys.Add(key);
		musicValues.Add(value);
	}
}
