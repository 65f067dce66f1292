using System.Collections.Generic;
using UnityEngine;

public class SoundBank : MonoBehaviour, F_EventListener
{
	public static readonly string PLAY_SOUND	= "playSound";
	
	public AudioSource source;
	public SoundType soundType;
	public int voices = 1;
	public bool warnOnVoiceless;

	List<AudioSource> sources;

    public enum SoundType
    {
        SoundEffect,
        Music
    }

    /// <summary>
    /// Runs Awake again on every enable, so setup repeats each time the bank is re-enabled, not
    /// only when it loads.
    /// </summary>
    private void OnEnable()
    {
        Awake();
    }

	void Awake()
	{
	}

	private void OnDisable()
	{
	}
	
	private void buildClips()
	{
	}

	public void PlaySoundEvent(EventParamsInfo epi)
	{
	}
}
