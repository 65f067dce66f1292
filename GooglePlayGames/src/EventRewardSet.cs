/*
 * Holds one event's reward records, keyed by tier name, starting from an empty table.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using Soomla.Profile;

public class EventRewardSet 
{
	public string eventID;
	public Dictionary<string, EventRewardRecord> eventRewardRecords; 
	
	public EventRewardSet()
	{
		eventRewardRecords = new Dictionary<string, EventRewardRecord>();
	}
}
