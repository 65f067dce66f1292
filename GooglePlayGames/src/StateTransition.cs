using UnityEngine;

[System.Serializable]
public class StateTransition
{
	public float currentTime;
	public float timeoutTime;

	public DashCamState currentState;
	public DashCamState goalState;

	public bool transitionIn;

	/// <summary>
	/// How far the blend toward goalState has come, from 0 to 1 over the state's lerpInTime.
	/// </summary>
	public float EaseAmount
	{
		get { return Mathf.Clamp01(currentTime / goalState.lerpInTime); }
	}
	
	public StateTransition(DashCamState goalState)
	{
		this.goalState = goalState;
		this.transitionIn = true;
		// The timer counts up toward this value. With the default of -1, the timeout is already
		// reached at time 0.
		this.timeoutTime = goalState.timeoutAmount;
	}

	public void Reset()
	{
		currentTime = 0;
		timeoutTime = 0;
		transitionIn = false;
	}

	public void StartRemoveState()
	{
		currentTime = 0;
		timeoutTime = 0;
		transitionIn = false;
	}
}
