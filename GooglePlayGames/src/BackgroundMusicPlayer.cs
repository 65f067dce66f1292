using UnityEngine;

/// <summary>
/// The background music: the track playing now, the next one, the race track's music, the
/// library, and the file of the last music asked for. No music is played in this build, so the
/// play, stop and fade calls change nothing audible.
/// </summary>
public class BackgroundMusicPlayer
{
	public static readonly BackgroundMusicPlayer Instance = new BackgroundMusicPlayer();

	public GameObject currentPlayerMusic;
	public AudioSource nextMusic;
	public AudioSource trackMusicAudio;
	public MusicLibrary musicLibrary = new MusicLibrary();
	public string lastMusic;

	/// <summary>
	/// The track for a level's music file: the file itself.
	/// </summary>
	public string GetBackgroundMusicForRandomLevel(string fileName)
	{
		return fileName;
	}

	public void ChangeMusic(string fileName, bool restoreVolume = true)
	{
		lastMusic = fileName;
	}

	public void ChangeMusicWithCurve(string fileName, float curveDuration)
	{
		lastMusic = fileName;
	}

	public void PlayCurrentMusic()
	{
	}

	public void StopCurrentMusic()
	{
	}

	public void StartRunMusic()
	{
	}

	public void PlayAtHangarMusic()
	{
	}

	public void FadeIn()
	{
	}

	public void FadeOut()
	{
	}
}
