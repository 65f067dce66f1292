/*
 * On Awake, mutes sound effects already playing if audio is enabled.
 */
using UnityEngine;

public class TurnAudioOff : MonoBehaviour {

	
	void Awake () 
	{
		if(Audio.Instance.IsAudioEnabled())
		{
			Audio.Instance.MutePlayingSFX();
		}
	}
}
