/*
 * Runs a speed boost as a Weapon: either activation sends the racer's SplineMover toward base
 * speed times one plus boostPercent, shows a wind effect made once from its template and parented
 * here, and sends ACTIVATE_BOOST. Turning off sets base speed back, hides the wind and sends
 * DEACTIVATE_BOOST, while Update keeps easing the main camera's field of view toward boostFOV or
 * normalFOV.
 */
using UnityEngine;

public class BoostWeapon : Weapon {
	public GameObject boostWindEffectTemplate;
	private GameObject boostWindEffect;

	public float boostPercent;
	public float normalFOV;
	public float boostFOV;
	
	void Awake () {
		base.Awake();
		SpawnWindEffect();
	}
	
	void SpawnWindEffect () {
		// A second call after the effect exists does nothing, so only one wind effect is made.
		if (boostWindEffectTemplate == null || boostWindEffect != null)
			return;
		boostWindEffect = (GameObject)Instantiate(boostWindEffectTemplate);
		boostWindEffect.transform.parent = transform;
		boostWindEffect.transform.localPosition = Vector3.zero;
		boostWindEffect.SetActive(false);
	}
	
	public override void Update () {
		base.Update();
		// The camera widens while boosting and narrows back after.
		Camera camera = Camera.main;
		if (camera != null)
			camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, powerUpEnabled ? boostFOV : normalFOV, Time.deltaTime * 4f);
	}
	
	public override void ActivateWeapon (float duration)
	{
		base.ActivateWeapon(duration);
		StartBoost();
	}
	
	public override void ActivateWeapon () {
		base.ActivateWeapon();
		StartBoost();
	}

	/// <summary>
	/// The racer's speed rises by boostPercent over its base speed while the boost lasts.
	/// </summary>
	private void StartBoost () {
		if (boostWindEffect != null)
			boostWindEffect.SetActive(true);
		SplineMover mover = parent != null ? parent.GetComponent<SplineMover>() : null;
		if (mover != null)
			mover.SetTargetSpeed(TrackGlidewing.FATHOM_SCALE * (1f + boostPercent));
		F_EventManager.SendEvent(GameManager.ACTIVATE_BOOST, new EventParamsInfo(boostPercent) { sender = parent });
	}
	
	public override void TurnOffPowerUp ()
	{
		if (!powerUpEnabled)
			return;
		base.TurnOffPowerUp();
		if (boostWindEffect != null)
			boostWindEffect.SetActive(false);
		SplineMover mover = parent != null ? parent.GetComponent<SplineMover>() : null;
		if (mover != null)
			mover.SetTargetSpeed(TrackGlidewing.FATHOM_SCALE);
		F_EventManager.SendEvent(GameManager.DEACTIVATE_BOOST, new EventParamsInfo(0) { sender = parent });
	}

}
