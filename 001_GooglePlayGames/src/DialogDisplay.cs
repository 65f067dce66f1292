using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows dialogs across several slots; each slot keeps its own queue and animation state.
/// </summary>
public class DialogDisplay : MonoBehaviour, F_EventListener
{
	/// <summary>
	/// Serializable so the slots can be edited in the inspector through dialogSlots.
	/// </summary>
	[System.Serializable]
	public class DialogDisplaySlot
	{
		[SerializeField] private DialogEntry entry;

		private float timeSinceStart;
		
		private enum AnimateState
		{
			None,
			In,
			Out,
			Waiting
		}
		
		private AnimateState animateState;
		
		/// <summary>
		/// Dialogs waiting for this slot, kept in the order they were queued.
		/// </summary>
		private List<DialogDefinition> queuedDialogs;
		
		private bool isActive = false;
		
		public void QueueDialog(DialogDefinition dialog)
		{
		}		
	}
	
	[SerializeField] private DialogDisplaySlot[] dialogSlots;

	private void Awake()
	{
	}

	private void OnDestroy()
	{
	}
		
	private void OnEnable()
	{
	}
	
	private void Update()
	{
	}
	
	private void DialogStart(EventParamsInfo epi)
	{
	}
	
	private void DialogEnd(EventParamsInfo epi)
	{
	}
}
