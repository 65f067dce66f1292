/*
 * Shows dialogs in a fixed set of slots. A DIALOG_START event queues the dialog in the slot its
 * definition names. Each frame, Update moves every slot's state machine on by one step. A
 * DIALOG_END event sends the shown dialog out, or drops one still waiting. OnEnable hides every
 * slot's entry while keeping its queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogDisplay : MonoBehaviour, F_EventListener
{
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
		
		/// <summary>
		/// None waits for a queued dialog, In lasts a single update, Waiting holds until EndDialog,
		/// and Out removes the dialog on the next update.
		/// </summary>
		private AnimateState animateState;
		
		/// <summary>
		/// The head of the queue is the dialog on screen whenever isActive is true.
		/// </summary>
		private List<DialogDefinition> queuedDialogs;
		
		private bool isActive = false;
		
		public void QueueDialog(DialogDefinition dialog)
		{
			if (queuedDialogs == null)
			{
				queuedDialogs = new List<DialogDefinition>();
			}
			queuedDialogs.Add(dialog);
		}		

		/// <summary>
		/// Hides the entry; the dialog it showed, if still queued, shows again on the next update.
		/// </summary>
		public void Hide()
		{
			entry.gameObject.SetActive(false);
			animateState = AnimateState.None;
			isActive = false;
		}

		/// <summary>
		/// The first dialog queued comes in and stays until it is ended; then it goes out and the
		/// next one comes in.
		/// </summary>
		public void Update(float deltaTime)
		{
			switch (animateState)
			{
				case AnimateState.None:
					if (queuedDialogs != null && queuedDialogs.Count > 0)
					{
						entry.Init(queuedDialogs[0]);
						entry.gameObject.SetActive(true);
						isActive = true;
						timeSinceStart = 0f;
						animateState = AnimateState.In;
						// A DISPLAYING_DIALOG event goes out each time a dialog comes in, paired
						// with HIDING_DIALOG when it goes out.
						EventManager.Instance.PostEvent(DialogEntry.DISPLAYING_DIALOG);
					}
					break;
				case AnimateState.In:
				// In and Waiting differ only on the first update; the time keeps adding up until
				// EndDialog sets Out.
				case AnimateState.Waiting:
					timeSinceStart += deltaTime;
					animateState = AnimateState.Waiting;
					break;
				case AnimateState.Out:
					entry.gameObject.SetActive(false);
					// Removing the head lets the next queued dialog come in on the following
					// update, one frame later.
					queuedDialogs.RemoveAt(0);
					isActive = false;
					animateState = AnimateState.None;
					EventManager.Instance.PostEvent(DialogEntry.HIDING_DIALOG);
					break;
			}
		}

		/// <summary>
		/// The dialog showing goes out; one still waiting in the queue is dropped.
		/// </summary>
		public void EndDialog(DialogDefinition dialog)
		{
			if (queuedDialogs == null)
			{
				return;
			}
			// isActive is tested first, so an empty queue is never indexed. A dialog that is
			// queued but not yet shown is removed without ever appearing.
			if (isActive && queuedDialogs[0] == dialog)
			{
				animateState = AnimateState.Out;
			}
			else
			{
				queuedDialogs.Remove(dialog);
			}
		}
	}
	
	/// <summary>
	/// Slots are indexed by the dialog's slot value cast to int, so the array order must match that
	/// value's order.
	/// </summary>
	[SerializeField] private DialogDisplaySlot[] dialogSlots;

	private void Awake()
	{
		EventManager.AddEventListener(DialogManager.DIALOG_START, DialogStart);
		EventManager.AddEventListener(DialogManager.DIALOG_END, DialogEnd);
	}

	private void OnDestroy()
	{
		EventManager.RemoveEventListener(DialogManager.DIALOG_START, DialogStart);
		EventManager.RemoveEventListener(DialogManager.DIALOG_END, DialogEnd);
	}
		
	/// <summary>
	/// This runs on every enable; the queues are kept, so a still-queued head shows again on the
	/// next update.
	/// </summary>
	private void OnEnable()
	{
		foreach (DialogDisplaySlot slot in dialogSlots)
		{
			slot.Hide();
		}
	}
	
	private void Update()
	{
		foreach (DialogDisplaySlot slot in dialogSlots)
		{
			slot.Update(Time.deltaTime);
		}
	}
	
	private void DialogStart(EventParamsInfo epi)
	{
		DialogDefinition dialog = (DialogDefinition)epi.objectParams[EventParamsInfo.PARAM_DEFINITION];
		dialogSlots[(int)dialog.slot].QueueDialog(dialog);
	}
	
	private void DialogEnd(EventParamsInfo epi)
	{
		DialogDefinition dialog = (DialogDefinition)epi.objectParams[EventParamsInfo.PARAM_DEFINITION];
		dialogSlots[(int)dialog.slot].EndDialog(dialog);
	}
}
