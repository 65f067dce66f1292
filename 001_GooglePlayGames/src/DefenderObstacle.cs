using UnityEngine;
using System.Collections.Generic;

public class DefenderObstacle : ThrowableObstacle 
{
	public const string DEFENDER_SUCCESS = "defenderSuccess";

	/// <summary>
	/// One object and explosion pair for each of the seven shield keys in the dictionary below.
	/// </summary>
	public GameObject techObject;
	public ParticleSystem techExplosion;
	
	public GameObject earthObject;
	public ParticleSystem earthExplosion;
	
	public GameObject fireObject;
	public ParticleSystem fireExplosion;
	
	public GameObject waterObject;
	public ParticleSystem waterExplosion;
	
	public GameObject windObject;
	public ParticleSystem windExplosion;
	
	public GameObject deathObject;
	public ParticleSystem deathExplosion;
	
	public GameObject electricObject;
	public ParticleSystem electricExplosion;
	
	private float timeToLive = 0.2f;
	private GameObject parentGameObject;
	private string defenderObstacleType;
	private bool needToSetupRenderable = true;
	private float slowingPenalty;
	/// <summary>
	/// Static, so all defender obstacles share one table, and every shield starts at zero. Each key
	/// must be distinct, or adding it in the initializer throws when the type first loads.
	/// </summary>
	private static Dictionary<string, int> damageDictionary = new Dictionary<string, int>(){
	    {DefenderPowerup.TECH_SHIELD, 0},
	    {DefenderPowerup.EARTH_SHIELD, 0},
	    {DefenderPowerup.FIRE_SHIELD, 0},
	    {DefenderPowerup.WATER_SHIELD, 0},
	    {DefenderPowerup.WIND_SHIELD, 0},
	    {DefenderPowerup.ELECTRIC_SHIELD, 0},
	    {DefenderPowerup.DEATH_SHIELD, 0}
	};
	
	public void Setup(GameObject racer) 
    {
	}
	
	void OnTriggerEnter (Collider _collider) 
	{
	}
	
	void Update() {
	}
	
	void ApplySlowingEffect(GameObject target) 
	{
	}  
	
	void Explode () 
	{
	}
}
