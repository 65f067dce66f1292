/*
 * Holds an element's missile model, effects and definition, which DashMissile copies over its own
 * at Start.
 */
using UnityEngine;

public class MissileArt : BaseMonoBehaviour {
	public const string COIN_EXPLOSION_NAME = "Coin_Collection_obstacle_FX";
	
	public GameObject model;
	public ParticleSystem explosion;
	public ParticleSystem missileLaunch;
	
	public MissileDefinition definition;
}
