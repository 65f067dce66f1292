/*
 * Only holds event names shared around the intro: game start, glider NIS audio start and end, and
 * hangar lightmap loading and unloading.
 */
using Prime31;
using UnityEngine;

public class LoadIntroSequence : SingletonManager<LoadIntroSequence>, F_EventListener
{
	// Events
	public const string START_GAME = "startGame";
	public const string GLIDER_NIS_AUDIO = "gliderNISAudio";
	public const string GLIDER_NIS_AUDIO_END = "gliderNISAudioEnd";
	public const string LOAD_LIGHTMAP = "loadHangarLightmap";
	public const string UNLOAD_LIGHTMAP = "unloadHangarLightmap";
}
