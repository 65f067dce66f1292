/*
 * Serializable environment settings for a sector: fog values, cloud height and spawn rate, and a
 * front and a back weather layer, each with a texture and a maximum alpha.
 */
using UnityEngine;

[System.Serializable]
public class WorldDrumEnvironmentDefinition
{
	[System.Serializable]
	public class WeatherEffect
	{
		public bool use;
		public Texture2D texture;
		public float maxAlpha;
		public bool animatedUVs;		
	}

	public float fogDensity;
	public float fogStartDistance;
	public float fogEndDistance;
	public FogMode fogMode;

	public float cloudHeight;
	public float cloudSpawnRate;

	public WeatherEffect weatherFrontLayer;
	public WeatherEffect weatherBackLayer;
}
