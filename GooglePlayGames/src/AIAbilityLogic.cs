using UnityEngine;

/// <summary>
/// Base for AI abilities. Subclasses must call base.Start so aiControl and trackGlidewing are set,
/// and lastUsedTime is available for cooldowns.
/// </summary>
public class AIAbilityLogic : BaseMonoBehaviour {
	private float ability_delay;
	private bool waiting_for_delay;
	protected TrackGlidewing trackGlidewing;
	protected AIControl aiControl;
	
	protected float lastUsedTime;
	
	public virtual void Start()
	{
		aiControl = GetComponent<AIControl>();
		trackGlidewing = GetComponent<TrackGlidewing>();
	}

	public virtual void Update()
	{	
		
	}
	
	protected virtual void UseAbility()
	{}
}
