using UnityEngine;

public partial class EventsPopup : PopUpAbstract {
	public EventsPopup() : base("EventsScreen", "2fb5") {
	}
	protected override void SetPopUpSettings()
	{
		// Subscribes to category changes only once Event Frenzy is unlocked.
		if (GameProgressManager.EventFrenzyUnlocked)
		{
			//bind this event here otherwise it will be fired multiple times if the panel is loaded multiple times
			EventCategoryViewController.OnCategorySelectedChanged += CategorySelected;
		}
	}
}
