/*
 * A shield a racer drops on the track. Setup picks its element from the first usable ability in
 * the inventory and places it at the racer. The next Update shows only that element's model. The
 * first other racer to touch it is slowed and sets off that element's explosion. After that the
 * object lives timeToLive seconds and is destroyed, and hitObstacle, from the thrown-obstacle
 * base, makes every later touch do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class DefenderObstacle : ThrowableObstacle 
{
	public const string DEFENDER_SUCCESS = "defenderSuccess";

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
	
	/// <summary>
	/// Counted down only after the explosion, so the shield outlives its blast by a fifth of a
	/// second.
	/// </summary>
	private float timeToLive = 0.2f;
	private GameObject parentGameObject;
	private string defenderObstacleType;
	private bool needToSetupRenderable = true;
	private float slowingPenalty;
	/// <summary>
	/// Shared by all shields. Every shield name Setup can choose must be a key here, or the lookup
	/// in Setup throws.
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
	
	/// <summary>
	/// The racer drops the shield of its element where it is; its penalty is the shield's share of
	/// damage, in hundredths.
	/// </summary>
	public void Setup(GameObject racer) 
    {
		parentGameObject = racer;
		// Any ability without its own case, fire among them, gives the fire shield.
		switch (InGameInventory.Instance.GetFirstUsableAbilityName())
		{
			case Ability.Earth:			defenderObstacleType = DefenderPowerup.EARTH_SHIELD;		break;
			case Ability.Water:			defenderObstacleType = DefenderPowerup.WATER_SHIELD;		break;
			case Ability.Wind:			defenderObstacleType = DefenderPowerup.WIND_SHIELD;			break;
			case Ability.Death:			defenderObstacleType = DefenderPowerup.DEATH_SHIELD;		break;
			case Ability.Electricity:	defenderObstacleType = DefenderPowerup.ELECTRIC_SHIELD;		break;
			case Ability.Tech:			defenderObstacleType = DefenderPowerup.TECH_SHIELD;			break;
			default:					defenderObstacleType = DefenderPowerup.FIRE_SHIELD;			break;
		}
		slowingPenalty = damageDictionary[defenderObstacleType] / 100f;
		transform.position = racer.transform.position;
		// Set again so the next Update shows the new element's model, also when a shield is set up
		// a second time.
		needToSetupRenderable = true;
	}
	
	/// <summary>
	/// A racer other than the one that dropped it runs into the shield: it is slowed, and the
	/// shield explodes.
	/// </summary>
	void OnTriggerEnter (Collider _collider) 
	{
		if (hitObstacle)
			return;
		TrackGlidewing racer = _collider.GetComponentInParent<TrackGlidewing>();
		// The racer that dropped the shield can pass through it without setting it off.
		if (racer == null || racer.gameObject == parentGameObject)
			return;
		ApplySlowingEffect(racer.gameObject);
		F_EventManager.SendEvent(DEFENDER_SUCCESS, new EventParamsInfo(1) { sender = parentGameObject });
		Explode();
	}
	
	void Update() {
		// defenderObstacleType stays null until Setup, so a shield never set up leaves its models
		// as they are.
		if (needToSetupRenderable && defenderObstacleType != null)
		{
			needToSetupRenderable = false;
			SetShown(techObject, DefenderPowerup.TECH_SHIELD);
			SetShown(earthObject, DefenderPowerup.EARTH_SHIELD);
			SetShown(fireObject, DefenderPowerup.FIRE_SHIELD);
			SetShown(waterObject, DefenderPowerup.WATER_SHIELD);
			SetShown(windObject, DefenderPowerup.WIND_SHIELD);
			SetShown(deathObject, DefenderPowerup.DEATH_SHIELD);
			SetShown(electricObject, DefenderPowerup.ELECTRIC_SHIELD);
		}

		// Once exploded, the shield lasts timeToLive more.
		if (hitObstacle)
		{
			timeToLive -= Time.deltaTime;
			if (timeToLive <= 0)
				Destroy(gameObject);
		}
	}

	private void SetShown(GameObject shieldObject, string shieldType)
	{
		if (shieldObject != null)
			shieldObject.SetActive(shieldType == defenderObstacleType);
	}
	
	void ApplySlowingEffect(GameObject target) 
	{
		SplineMover mover = target.GetComponent<SplineMover>();
		if (mover == null)
			return;
		float speed = mover.speed;
		// Example: with a penalty of 0.25 and speed 40, speed drops to 30 and the target is set
		// back to 40 for the mover to regain.
		mover.speed = speed * (1f - slowingPenalty);
		mover.SetTargetSpeed(speed);
	}  
	
	void Explode () 
	{
		hitObstacle = true;
		// Colliders go off at once, so no further trigger fires while the explosion plays.
		DeactivateColliders(null);
		ParticleSystem explosion = null;
		GameObject shown = null;
		switch (defenderObstacleType)
		{
			case DefenderPowerup.TECH_SHIELD:		shown = techObject;		explosion = techExplosion;		break;
			case DefenderPowerup.EARTH_SHIELD:		shown = earthObject;	explosion = earthExplosion;		break;
			case DefenderPowerup.FIRE_SHIELD:		shown = fireObject;		explosion = fireExplosion;		break;
			case DefenderPowerup.WATER_SHIELD:		shown = waterObject;	explosion = waterExplosion;		break;
			case DefenderPowerup.WIND_SHIELD:		shown = windObject;		explosion = windExplosion;		break;
			case DefenderPowerup.DEATH_SHIELD:		shown = deathObject;	explosion = deathExplosion;		break;
			case DefenderPowerup.ELECTRIC_SHIELD:	shown = electricObject;	explosion = electricExplosion;	break;
		}
		// With no element set, both shown and explosion stay null and nothing changes.
		if (shown != null)
			shown.SetActive(false);
		if (explosion != null)
			explosion.Play();
	}
}
