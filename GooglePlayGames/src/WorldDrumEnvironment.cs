/*
 * Blends fog, weather layers and background clouds between the environments of the drum's previous
 * and current sectors as the drum turns. Awake saves the scene's starting fog and cloud values as
 * a fallback environment and hides the clouds, and OnDestroy restores those values. LateUpdate
 * waits until WorldDrum reports its environment loaded. It then shows the current sector at full
 * strength when the drum's z angle equals the first angle it recorded. Otherwise it turns the
 * angle travelled into blend factors for the weather, fog and cloud updates. Two event handlers
 * set cloud alpha from the player's boosts.
 */
using UnityEngine;

public class WorldDrumEnvironment : MonoBehaviour, F_EventListener
{
	[SerializeField]
	private WorldDrum worldDrum;

	[SerializeField]
	private tk2dBaseSprite background;

	[SerializeField]
	private ParticleSystem backgroundCloudParticles;	
	[SerializeField]
	private WeatherRenderer weatherFrontLayerCurrent;
	[SerializeField]
	private WeatherRenderer weatherBackLayerCurrent;

	[SerializeField]
	private WeatherRenderer weatherFrontLayerTransition;
	[SerializeField]
	private WeatherRenderer weatherBackLayerTransition;


	private WorldDrumEnvironmentDefinition cachedEnvironment;
	[SerializeField]
	private float lerpMarginModifier;
	/// <summary>
	/// -1 means no angle has been recorded yet, and eulerAngles.z is always within 0..360, so a
	/// real angle never matches it. Once LateUpdate sets this value it is never changed again.
	/// </summary>
	private float previousRotation = -1;
	private bool weatherToggle = false;

	private bool isLoadingTile;
	
	void Awake()
	{
		EventDispatcher.Instance.AddEventListener(EventDispatcher.START_ADVENTURE, OnStartAdventure);
		EventDispatcher.Instance.AddEventListener(EventDispatcher.SECTOR_FINISHED_LOADING, OnSectorFinishedLoading);
		// Cleared here so that LateUpdate, and the screen's settings button, wait until the drum
		// signals that a sector has loaded again.
		Root.WorldDrum.hasEnvFinishedLoadingStory = false;
		CacheEnvironment();
	}

	void OnDestroy()
	{
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.START_ADVENTURE, OnStartAdventure);
		EventDispatcher.Instance.RemoveEventListener(EventDispatcher.SECTOR_FINISHED_LOADING, OnSectorFinishedLoading);
		ResetToCache();
	}

	private void CacheEnvironment()
	{
		cachedEnvironment = new WorldDrumEnvironmentDefinition();
		cachedEnvironment.fogDensity = RenderSettings.fogDensity;
		cachedEnvironment.fogStartDistance = RenderSettings.fogStartDistance;
		cachedEnvironment.fogEndDistance = RenderSettings.fogEndDistance;
		// The cloud height and emission saved here are used when a sector has no environment
		// definition, and OnDestroy restores them.
		cachedEnvironment.cloudHeight = backgroundCloudParticles.gameObject.transform.localPosition.y;
		cachedEnvironment.cloudSpawnRate = backgroundCloudParticles.emissionRate;

		Color color = backgroundCloudParticles.startColor;
		// Clouds start transparent and inactive, and UpdateClouds reactivates them only when the
		// target environment has a positive spawn rate.
		color.a = 0f;
		backgroundCloudParticles.startColor = color;
		backgroundCloudParticles.gameObject.SetActive(false);
	}

	private void ResetToCache()
	{
		RenderSettings.fogDensity = cachedEnvironment.fogDensity;
		RenderSettings.fogStartDistance = cachedEnvironment.fogStartDistance;
		RenderSettings.fogEndDistance = cachedEnvironment.fogEndDistance;
		background.gameObject.SetActive(false);
		backgroundCloudParticles.gameObject.transform.localPosition = new Vector3(0f, cachedEnvironment.cloudHeight, 0f);
		backgroundCloudParticles.emissionRate = cachedEnvironment.cloudSpawnRate;
	}
	
	// Update is called once per frame
	void LateUpdate()
	{
		// Still initializing the environment
		if(worldDrum.hasEnvFinishedLoadingStory == false)
			return;

		if(previousRotation == -1)
			previousRotation = worldDrum.transform.eulerAngles.z;

		background.gameObject.SetActive(true);
		
		// Calculate lerp factor
		WorldDrumEnvironmentDefinition from, to;
		float t, tFront, tBack;
		
		// Need to lerp environment?
		if(previousRotation == worldDrum.transform.eulerAngles.z)
		{
			// The drum is at the recorded angle, so from and to are the same and every lerp below
			// yields the current sector's values. A null environmentDef falls back to the cached
			// scene values.
			from = to = WorldDrumDefinitionManager.Instance.GetSectorDefinition(worldDrum.CurrentDrumSector.sectorDef.sectorId).environmentDef ?? cachedEnvironment;
			tFront = 1;
			tBack = 1;
			weatherFrontLayerCurrent.DestinationTexture = from.weatherFrontLayer.texture;
			weatherFrontLayerCurrent.Alpha = 1;
			weatherBackLayerCurrent.DestinationTexture = from.weatherBackLayer.texture;
			weatherBackLayerCurrent.Alpha = 1;
		}
		else
		{
			SectorDefinition sectorFrom = WorldDrumDefinitionManager.Instance.GetSectorDefinition(worldDrum.PrevDrumSector.sectorDef.sectorId);
			SectorDefinition sectorTo = WorldDrumDefinitionManager.Instance.GetSectorDefinition(worldDrum.CurrentDrumSector.sectorDef.sectorId);

			from = sectorFrom.environmentDef ?? cachedEnvironment;
			to = sectorTo.environmentDef ?? cachedEnvironment;
			
			float total = Mathf.Abs(Mathf.DeltaAngle(previousRotation, worldDrum.transform.localEulerAngles.z));
			t = total - lerpMarginModifier;
			
			tFront = t / 11.25f;
			tBack = total / 45.0f;
			
			tFront = total / 90f;
			
			// Mathf.Lerp clamps its factor to 0..1. Past 45° the back layers therefore stay fully
			// on the new sector, and past 90° the front layers do too.
			float frontAlphaCurrent = Mathf.Lerp(from.weatherFrontLayer.maxAlpha, 0f, tFront);
			float frontAlphaTransition = Mathf.Lerp(0f, to.weatherFrontLayer.maxAlpha, tFront);
			float backAlphaCurrent = Mathf.Lerp(from.weatherBackLayer.maxAlpha, 0f, tBack);
			float backAlphaTransition = Mathf.Lerp(0f, to.weatherBackLayer.maxAlpha, tBack);
			
			weatherFrontLayerCurrent.DestinationTexture = from.weatherFrontLayer.texture;
			weatherFrontLayerCurrent.MaxAlpha = frontAlphaCurrent;
			weatherFrontLayerTransition.DestinationTexture = to.weatherFrontLayer.texture;
			weatherFrontLayerTransition.MaxAlpha = frontAlphaTransition;
			// Each layer's Alpha comes from the other layer's value. At total 0 the current front
			// layer gets Alpha 1 and the transition layer gets 1 minus the old max alpha.
			weatherFrontLayerCurrent.Alpha = 1-frontAlphaTransition;
			weatherFrontLayerTransition.Alpha = 1-frontAlphaCurrent;
			
			weatherBackLayerCurrent.DestinationTexture = from.weatherBackLayer.texture;
			weatherBackLayerCurrent.MaxAlpha = backAlphaCurrent;
			weatherBackLayerTransition.DestinationTexture = to.weatherBackLayer.texture;
			weatherBackLayerTransition.MaxAlpha = backAlphaTransition;
			weatherBackLayerCurrent.Alpha = 1-backAlphaTransition;
			weatherBackLayerTransition.Alpha = 1-backAlphaCurrent;
		}
		
		// All three updates receive tFront, so fog and clouds blend over 90° of turn while the
		// back weather layers finish at 45°.
		UpdateWeatherEffects(tFront, from, to);
		UpdateEnvironment(tFront, from, to);
		UpdateClouds(tFront, from, to);
	}

	private void UpdateWeatherEffects(float t, WorldDrumEnvironmentDefinition from, WorldDrumEnvironmentDefinition to)
	{
		// At the halfway point the current layers take the transition layers' texture, position
		// and max alpha. weatherToggle limits this to once per crossing and is cleared when t
		// falls back to 0.5 or below.
		if(t >= 0.5f && !weatherToggle)
		{
			weatherToggle = true;
			weatherFrontLayerCurrent.SetTexture(weatherFrontLayerTransition.DestinationTexture.name);
			weatherFrontLayerCurrent.transform.position = weatherFrontLayerTransition.transform.position;
			weatherFrontLayerCurrent.Alpha = 1;
			weatherFrontLayerCurrent.MaxAlpha = weatherFrontLayerTransition.MaxAlpha;
			
			weatherBackLayerCurrent.SetTexture(weatherBackLayerTransition.DestinationTexture.name);
			weatherBackLayerCurrent.transform.position = weatherBackLayerTransition.transform.position;
			weatherBackLayerCurrent.Alpha = 1;
			weatherBackLayerCurrent.MaxAlpha = weatherBackLayerTransition.MaxAlpha;
		}
		else if(t <= 0.5f && weatherToggle)
		{
			weatherToggle = false;
		}
	}
	
	private void UpdateEnvironment(float t, WorldDrumEnvironmentDefinition from, WorldDrumEnvironmentDefinition to)
	{
		// At t 1 the fog matches the target sector exactly, and factors outside 0..1 are clamped
		// by Lerp.
		RenderSettings.fogDensity = Mathf.Lerp(from.fogDensity, to.fogDensity, t);
		RenderSettings.fogStartDistance = Mathf.Lerp(from.fogStartDistance, to.fogStartDistance, t);
		RenderSettings.fogEndDistance = Mathf.Lerp(from.fogEndDistance, to.fogEndDistance, t);
	}
	
	private void UpdateClouds(float t, WorldDrumEnvironmentDefinition from, WorldDrumEnvironmentDefinition to)
	{
		// Clouds show only when the target environment spawns them. Otherwise only their alpha is
		// set to 0, and their active state is left as it is.
		if(to.cloudSpawnRate > 0f)
		{
			if(!backgroundCloudParticles.gameObject.activeInHierarchy)
			{
				backgroundCloudParticles.gameObject.SetActive(true);
			}
			backgroundCloudParticles.gameObject.transform.localPosition = Vector3.Lerp(new Vector3(0f, from.cloudHeight, 0f), new Vector3(0f, to.cloudHeight, 0f), t);
			backgroundCloudParticles.emissionRate = Mathf.Lerp(from.cloudSpawnRate, to.cloudSpawnRate, t);
			
			Color color = backgroundCloudParticles.startColor;
			// Cloud opacity follows the back weather layers' max alpha, not the front layers'.
			color.a = Mathf.Lerp(from.weatherBackLayer.maxAlpha, to.weatherBackLayer.maxAlpha, t);
			backgroundCloudParticles.startColor = color;
		}
		else
		{
			Color color = backgroundCloudParticles.startColor;
			color.a = 0;
			backgroundCloudParticles.startColor = color;
		}
	}

	private void OnStartAdventure(EventParamsInfo epi)
	{
		Color color = backgroundCloudParticles.startColor;
		// The boost value is treated as a percentage, so 50 gives alpha 0.5. UpdateClouds sets the
		// alpha again on every frame it runs.
		color.a = MiscUtils.FindEffects(Root.Player.currentBoosts, BoostEffects.EFFECT_CLOUD_ALPHA_PERCENT).nonZeroUnion().valueManager.GetValue() / 100f;
		backgroundCloudParticles.startColor = color;
	}

	private void OnSectorFinishedLoading(EventParamsInfo epi)
	{
		Color color = backgroundCloudParticles.startColor;
		// Applies the same boost-based cloud alpha as OnStartAdventure, at the moment a sector
		// finishes loading.
		color.a = MiscUtils.FindEffects(Root.Player.currentBoosts, BoostEffects.EFFECT_CLOUD_ALPHA_PERCENT).nonZeroUnion().valueManager.GetValue() / 100f;
		backgroundCloudParticles.startColor = color;
	}
}
