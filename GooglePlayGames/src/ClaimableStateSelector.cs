using UnityEngine;
using Assets.Scripts.Content;
using Assets.Scripts.Utils.Encoding;
using Assets.Scripts.Utils.Debugging;
using Assets.Scripts.UI.Input;
using Assets.Scripts.Utils;
using Assets.Scripts.Utils.Classes.Singleton;

public class ClaimableStateSelector : AbstractGameObjectSelector {
	public enum Progress {
		NotClaimableYet	= 0,
		Claimable		= 1,
		Claimed			= 2,
	}

	/// <summary>
	/// This is the number of Progress values, so it must change whenever the enum does.
	/// </summary>
	private static readonly int PROGRESS_COUNT = 3;

	[SerializeField]
	private GameObject notClaimableYetState;
	[SerializeField]
	private GameObject claimableState;
	[SerializeField]
	private GameObject claimedState;
	[SerializeField]
	private Progress state;

	public void SetState(Progress newState) {
		stateStack(StateVal(newState, PROGRESS_COUNT));
		// The state is kept so that GetInitiallySelectedGameObjectIndex returns the last state
		// set.
		state = newState;
	}

	/// <summary>
	/// The index of a state among the count states: its place in Progress.
	/// </summary>
	private int StateVal(Progress value, int count) {
		return (int)value;
	}

	/// <summary>
	/// Shows the state at the index and hides the others.
	/// </summary>
	private void stateStack(int index) {
		SetSelected(index);
	}

	protected override GameObject[] GetGameObjects() {
		// The order must follow the Progress values, because a state's int value is the index into
		// this array.
		return new GameObject[] { notClaimableYetState, claimableState, claimedState };
	}

	protected override int GetInitiallySelectedGameObjectIndex() {
		return (int)state;
	}
}
