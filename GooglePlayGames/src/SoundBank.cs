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
		buildClips();
		// Awake runs again on each enable: the listener is put on once.
		F_Event.RemoveListener(this);
		F_Event.RegisterEventListener(PLAY_SOUND, this, PlaySoundEvent);
	}

	private void OnDisable()
	{
		F_Event.RemoveListener(this);
		foreach (AudioSource voice in sources)
			voice.Stop();
	}
	
	private void buildClips()
	{
		// voices sources play the bank's sound, the first being source itself; music loops.
		if (sources != null && sources.Count == voices)
			return;
		sources = new List<AudioSource>();
		for (int i = 0; i < voices; i++)
		{
			AudioSource voice = (i == 0 && source != null) ? source : gameObject.AddComponent<AudioSource>();
			if (source != null)
			{
				voice.volume = source.volume;
				voice.pitch = source.pitch;
			}
			voice.loop = soundType == SoundType.Music;
			sources.Add(voice);
		}
	}

	public void PlaySoundEvent(EventParamsInfo epi)
	{
		// Each bank answers to the sound of its own name, on a voice that is free.
		if (epi.value as string != gameObject.name)
			return;
		AudioSource voice = sources.Find(s => !s.isPlaying);
		if (voice != null)
			voice.Play();
		else if (warnOnVoiceless)
			Debug.LogWarning("SoundBank " + gameObject.name + ": no voice free");
	}
}
