using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a scrolling list of active and claimable events from one template.
/// </summary>
public class EventList : BaseMonoBehaviour
{
	[SerializeField] private GameObject template;

	[SerializeField] private Transform root;

	[SerializeField] private float entrySpacing;
	
	[SerializeField] private tk2dUIScrollableArea scrollableArea;

	/// <summary>
	/// Told the event when an entry is selected, and the rewards when one is claimed; the
	/// selected entry's event is kept.
	/// </summary>
	public Action<SpecialEventData> SelectEventHandler;
	public Action<ClaimableEventData> ClaimRewardHandler;
	public SpecialEventData SelectedEvent;

	/// <summary>
	/// Removes the entry of that event from the list.
	/// </summary>
	public void RemoveEvent(string eventGuid)
	{
		foreach (EventTemplate entry in root.GetComponentsInChildren<EventTemplate>())
		{
			if (entry.EventGuid == eventGuid)
			{
				Destroy(entry.gameObject);
			}
		}
	}

	/// <summary>
	/// Lists the events waiting for a claim first, then the running ones, an entry each, down from
	/// the root; the scrollable area covers them all, starting at the top.
	/// </summary>
	public void Init(List<SpecialEventData> activeEvents, List<ClaimableEventData> claimableEvents, TimeSpan serverTimeDelta,
		Action<SpecialEventData> DisplayEventHandler, Action<ClaimableEventData> ClaimHandler)
	{
		SelectEventHandler = DisplayEventHandler;
		ClaimRewardHandler = ClaimHandler;
		foreach (EventTemplate old in root.GetComponentsInChildren<EventTemplate>(true))
		{
			Destroy(old.gameObject);
		}

		float currentY = 0f;
		foreach (ClaimableEventData claimable in claimableEvents)
		{
			CreateEntry(claimable.eventData, serverTimeDelta, DisplayEventHandler, ClaimHandler, currentY, true, claimable);
			currentY -= entrySpacing;
		}
		foreach (SpecialEventData eventData in activeEvents)
		{
			CreateEntry(eventData, serverTimeDelta, DisplayEventHandler, ClaimHandler, currentY, false);
			currentY -= entrySpacing;
		}

		scrollableArea.ContentLength = -currentY;
		scrollableArea.Reset();
	}

	/// <summary>
	/// Entries are placed at currentY. claimableEventData defaults to null, so a claimable entry
	/// has to be passed it explicitly.
	/// </summary>
	private void CreateEntry(SpecialEventData eventData, TimeSpan serverTimeDelta, Action<SpecialEventData> DisplayEventHandler, 
		Action<ClaimableEventData> ClaimHandler, float currentY, bool initAsClaimable, ClaimableEventData claimableEventData = null)
	{
		GameObject entry = template.InstantiateAndReparentTo(root.gameObject);
		entry.SetActive(true);
		entry.transform.localPosition = new Vector3(0f, currentY, 0f);
		foreach (EventTemplate eventTemplate in entry.GetComponentsInChildren<EventTemplate>(true))
		{
			eventTemplate.Init(eventData, serverTimeDelta, initAsClaimable, claimableEventData);
			// The event selected is kept before the handler is told it.
			eventTemplate.SelectEventHandler = delegate(SpecialEventData selected)
			{
				SelectedEvent = selected;
				DisplayEventHandler(selected);
			};
			eventTemplate.ClaimRewardHandler = ClaimHandler;
		}
	}
}
