using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The audio logic's playing side: the event names and sound files it answers to beyond those
/// above, and the calls its handlers make. No sound is played in this build, so the play, stop and
/// fade calls change nothing audible; the music settings, the environmental loops ended by name
/// and the race end are still worked out here.
/// </summary>
public partial class SPD_AudioLogic
{
	public const string MYSTERY_BOX_SPAWNED = "mysteryBoxSpawned";
	public const string CHANGE_LANE_BEGIN = "changeLaneBegin";
	/// <summary>
	/// A coin picked up on the track (Collectible's coin event).
	/// </summary>
	public const string COIN_COLLECTED = FathomEventNames.GamePlayEvents.COIN_VALUE_COLLECTED_IN_GAMEPLAY;
	public const string ACTIVATED_COIN_SPLITTER = "activatedCoinSplitter";
	public const string DEACTIVATED_COIN_SPLITTER = "deactivatedCoinSplitter";
	public const string WORM_SPLOSION = "wormSplosion";
	public const string DROP_IN_TOKENS = "dropInTokens";
	public const string DO_BOOST = "doBoost";
	public const string RANDOMIZED_TERRAIN_GENERATION_COMPLETED = "randomizedTerrainGenerationCompleted";
	public const string RANDOMIZED_TERRAIN_GENERATION_COMPLETED_DELAYED = "randomizedTerrainGenerationCompletedDelayed";
	public const string APP_LOSE_FOCUS = "appLoseFocus";
	public const string APP_REGAIN_FOCUS = "appRegainFocus";
	public const string MANUAL_MUSIC_UPDATE = "manualMusicUpdate";

	public const string SFX_ENVIRONMENTAL_SPIKE_PIT = "sfx_environmental_spike_pit";
	public const string SFX_ENVIRONMENTAL_GEYSERS = "sfx_environmental_geysers";
	public const string SFX_ENVIRONMENTAL_THORNS = "sfx_environmental_thorns";
	public const string SFX_ENVIRONMENTAL_COLLAPSING_LAVA = "sfx_environmental_collapsing_lava";
	public const string SFX_ENVIRONMENTAL_WATER_FALL = "sfx_environmental_water_fall";
	public const string SFX_ENVIRONMENTAL_FAST_RIVER = "sfx_environmental_fast_river";
	public const string SFX_ENV_THE_FACTORY_AMBIENCE = "sfx_env_the_factory_ambience";
	public const string SFX_ENVIRONMENTAL_PUMP_JACK = "sfx_environmental_pump_jack";
	public const string SFX_ENVIRONMENTAL_LOG_PLATFORM = "sfx_environmental_log_platform";
	public const string SFX_ENVIRONMENTAL_BRINY_BLAZE = "sfx_environmental_briny_blaze";
	public const string SFX_ENVIRONMENTAL_BOLAS_EXCAVATION = "sfx_environmental_bolas_excavation";
	public const string SFX_SPD_OBSTACLE_BOUNCE_MTYPE = "sfx_spd_obstacle_bounce_mtype";
	public const string SFX_ITEM_MAGNET_LOOP = "sfx_item_magnet_loop";
	public const string SFX_ITEM_JETPACK_LOOP = "sfx_item_jetpack_loop";
	public const string SFX_ITEM_PURCHASED = "sfx_item_purchased";
	public const string SFX_GLIDER_MED_HIT = "sfx_glider_med_hit";
	public const string WARTHOG_TAKES_DAMAGE = "warthog_takes_damage";

	protected void GenericSFX(string fileName)
	{
	}

	protected void GenericSFX(string fileName, bool loop, string channel, float volume, float pitch)
	{
	}

	/// <summary>
	/// Plays the sound an event or a sound description names.
	/// </summary>
	protected void GenericSFX<T>(T sound)
	{
	}

	protected void GenericMusic<T>(T music)
	{
	}

	protected void StopBackgroundMusic()
	{
		BackgroundMusicPlayer.Instance.StopCurrentMusic();
	}

	protected void StopAllLoopingSFX()
	{
	}

	/// <summary>
	/// The player's glider, which the engine, boost and knock-off sounds are parented to.
	/// </summary>
	private TrackGlidewing gliderLogic()
	{
		return GameManager.Instance.mPlayer;
	}

	/// <summary>
	/// The world being played; its profile is unknown in this build, which the intro takes as the
	/// tutorial world.
	/// </summary>
	private WorldPlay worldPlay()
	{
		return WorldPlay.Instance;
	}

	/// <summary>
	/// Ends each named environmental loop as END_ENVIRONMENTAL_AUDIO would.
	/// </summary>
	private void endNamedEnvironmentalSounds(string[] fileNames)
	{
		foreach (string fileName in fileNames)
			EndEnvironmentalAudio(new EventParamsInfo().Add("fileName", fileName));
	}

	private void highscoreWin()
	{
		GenericSFX(SFX_YOU_WIN);
	}

	private void MysteryBoxFirstPlace()
	{
		GenericSFX(SFX_MYSTERY_BOX);
	}

	/// <summary>
	/// The scores are in: the race ends at the player's place.
	/// </summary>
	private void HandleRaceEnd(EventParamsInfo epi)
	{
		HandleRaceEnd(RaceManager.Instance.localPlayerPosition);
	}

	/// <summary>
	/// Gives back the settings HandlePauseGame switched off.
	/// </summary>
	private void HandleResumeGame(EventParamsInfo epi)
	{
		iPhoneSettings.musicState = cachedMusicState;
		iPhoneSettings.sfxState = cachedSFXState;
	}

	private void HandleHighscoreScrollerSpread(EventParamsInfo epi)
	{
	}

	private void GliderScrollEnd(EventParamsInfo epi)
	{
		GenericSFX(GLIDER_SCROLL_END);
	}

	private void LaneShift(EventParamsInfo epi)
	{
		GenericSFX(SFX_GLIDER_LANECHANGE_01);
	}

	private void ArmorDestroyed(EventParamsInfo epi)
	{
		GenericSFX(SFX_ITEM_SHIELD_DESTROY);
	}

	private float CalculateCachedMasterVolume(int position)
	{
		return PlayerPrefManager.Instance.MusicMasterVolume;
	}

	private void CacheMusic()
	{
	}

	private bool prefIsNotNull(string pref)
	{
		return !string.IsNullOrEmpty(pref);
	}

	private DashEnums.Toggle parseToggleState(string toggleState)
	{
		return (DashEnums.Toggle)Enum.Parse(typeof(DashEnums.Toggle), toggleState);
	}

	private string overridePowerupFilename(string fileName)
	{
		return fileName;
	}

	private IEnumerator ChangeHighPassFilterWithInterpolation(bool active, float delay)
	{
		yield break;
	}

	private IEnumerator warnLoopingSoundTimed(Transform loop)
	{
		yield break;
	}

	private IEnumerator warnAudioEndBoost(Transform loop)
	{
		yield break;
	}

	private IEnumerator RegisterButtonSow(EventParamsInfo epi)
	{
		yield break;
	}

	/// <summary>
	/// Brings the music back once the given seconds have passed.
	/// </summary>
	private IEnumerator DelayUnpause(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		BackgroundMusicPlayer.Instance.PlayCurrentMusic();
	}

	private IEnumerator DelayPlay()
	{
		yield break;
	}
}
