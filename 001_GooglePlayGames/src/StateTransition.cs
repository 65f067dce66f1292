using UnityEngine;

[System.Serializable]
public class StateTransition
{
	public float currentTime;
	public float timeoutTime;

	public DashCamState currentState;
	public DashCamState goalState;

	public bool transitionIn;
	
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
