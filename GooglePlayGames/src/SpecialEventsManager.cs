using UnityEngine;
using com.fathomvp.resources;
using UI;

// Responsible for managing the event at a high level, including reward checking and leaderboard access
//  Has a lifetime equivalent to the map scene. Separate from the game scene because it needs to be dynamic in prelaunch.
public class SpecialEventsManager : SingletonManager<SpecialEventsManager>, F_EventListener, ILoadable
{
	public SpecialEventsManager() {}

	public const string SPECIAL_EVENT_DATA = "special_events";
	private LoadResponse loadResponse; 
	
	private string selectedEventID = "";
	

	/// <summary>
	/// Registers for events first and then loads the event data.
	/// </summary>
	protected override void Start() 
	{
        F_EventManager.AddListener(this);
        LoadEventDataFromText();
	}
	
	public void SetLoadResponse(bool loadComplete, bool success = true, string message = "")
	{
		if (loadResponse == null)
		{
			loadResponse = new LoadResponse();
		}
		loadResponse.NotifyOfCompletion(loadComplete, success, message);
	}

	/// <summary>
	/// Reads the shipped special events into SpecialEventsData and answers the start.
	/// </summary>
	private void LoadEventDataFromText()
	{
		TextAsset eventText = Resources.Load<TextAsset>(SPECIAL_EVENT_DATA);
		SpecialEventsData.Instance.ParseEventDataAndPopulateTables(eventText.text);
		GetActiveEvents();
		SetLoadResponse(true, true, GetType().Name + ": " + SPECIAL_EVENT_DATA);
	}

	/// <summary>
	/// The event the player is shown, or empty when none is running.
	/// </summary>
	public string SelectedEventID
	{
		get { return selectedEventID; }
	}
	
	private void GetActiveEvents()
	{
		SpecialEventsData.Instance.GetActiveEvents(ActiveEventsHandler, FailedToGetActiveEventsHandler);
	}
	
	/// <summary>
	/// Keeps the selection while its event runs; otherwise the first running event is selected.
	/// </summary>
	private void ActiveEventsHandler(SpecialEventData[] event_data)
	{
		foreach (SpecialEventData data in event_data)
		{
			if (data.eventID == selectedEventID)
			{
				return;
			}
		}
		selectedEventID = "";
		if (event_data.Length > 0)
		{
			SetCurrentSelectedEventID(event_data[0].eventID);
		}
	}
	
	private void FailedToGetActiveEventsHandler()
	{
		selectedEventID = "";
	}
	
	public void SetCurrentSelectedEventID(string event_ID)
	{
		// A selection is stored only while the event is still active.
		if(SpecialEventsData.Instance.IsEventActive(event_ID))
		{
			selectedEventID = event_ID;
		}
		else
		{
			// The event has ended since we started
		}
	}
}
