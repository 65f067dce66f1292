/*
 * Watches a tube trigger for the player moving against the tube's forward direction at speed. When
 * that happens, it posts the death animation event with the transition tileset and hides the
 * minimap. OnTriggerEnter remembers the first collider tagged Player and its offset along the
 * tube's forward axis, and Update compares that offset from frame to frame. FadeOverEvent posts
 * TrackConductor.START once, at the end of the frame in which it is first called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//--------------------------------------------
public class JuliusTube : BaseMonoBehaviour,F_EventListener 
{
	public string transitionTilesetName;
	private Transform player;

	private float dot = 0.0f;
	private bool fading = false;
	private bool startFired = false;


	//--------------------------------------------
	public JuliusTube():base()
	{
	}
	//--------------------------------------------
	protected override void Awake()
	{
		base.Awake();
	}
	//--------------------------------------------
	protected override void Start()
	{
		base.Start();
	}
	//--------------------------------------------
	protected override void OnDestroy()
	{
		base.OnDestroy();
	}
	//--------------------------------------------
	private void OnTriggerEnter(Collider _collider)
	{
		// Only the first Player collider is tracked. Because player is never cleared, later
		// entries are ignored.
		if(player == null)
		{
			if(_collider.gameObject.tag == "Player")
			{
				player = _collider.transform;

				dot = Vector3.Dot(transform.forward, player.transform.position - transform.position);
			}
		}
	}
	//--------------------------------------------
	private void Update()
	{
		if(player != null)
		{
			// The dot is the player's offset projected onto the tube's forward axis; it is
			// positive in front of the tube's origin and grows as the player moves forward.
			float tmpDot = Vector3.Dot(transform.forward, player.transform.position - transform.position);
			//FATHOM_SCALE isn't max speed, it's min speed + max speed (pre-glider multipliers and buffs)
			if(!fading && tmpDot < dot && Mathf.Abs(player.rigidbody.velocity.z) > (TrackGlidewing.FATHOM_SCALE - (RailStrip.SPEED_BUMP/2.0f)))
			{
				EventManager.Instance.PostEvent(TrackConductor.DEATH_ANIM, EventAction.PlayEvent, transitionTilesetName);
				EventManager.Instance.PostEvent(MinimapManager.MINIMAP_SHOW_EVENT, EventAction.PlayEvent, false);
				fading = true;
			}

			if(!fading)
				dot = tmpDot;
		}
	}
	//--------------------------------------------
	public void FadeOverEvent(EventParamsInfo epi)
	{
		if(!startFired)
		{
			// startFired makes repeated calls start the coroutine only once.
			StartCoroutine(DelayEventDispatch());

			startFired = true;
		}
	}
	//--------------------------------------------
	IEnumerator DelayEventDispatch()
	{
		yield return new WaitForEndOfFrame();

		EventManager.Instance.PostEvent(TrackConductor.START, EventAction.PlayEvent, null);
	}
}
