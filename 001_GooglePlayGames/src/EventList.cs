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

	public void Init(List<SpecialEventData> activeEvents, List<ClaimableEventData> claimableEvents, TimeSpan serverTimeDelta,
		Action<SpecialEventData> DisplayEventHandler, Action<ClaimableEventData> ClaimHandler)
	{
	}

	/// <summary>
	/// Entries are placed at currentY. claimableEventData defaults to null, so a claimable entry
	/// has to be passed it explicitly.
	/// </summary>
	private void CreateEntry(SpecialEventData eventData, TimeSpan serverTimeDelta, Action<SpecialEventData> DisplayEventHandler, 
		Action<ClaimableEventData> ClaimHandler, float currentY, bool initAsClaimable, ClaimableEventData claimableEventData = null)
	{
	}
}
