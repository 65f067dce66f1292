using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The music tracks the background music player holds.
/// </summary>
public class MusicLibrary
{
	public List<AudioSource> musicTracks = new List<AudioSource>();
}
