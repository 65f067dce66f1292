/*
 * Starts a dialog when the player enters the trigger, chosen by the current rider from two lists
 * matched by index.
 */
using System.Collections.Generic;
using FathomSchema;
using UnityEngine;

public class RaceDialogTrigger : BaseMonoBehaviour 
{
	public List<string> dialogKeys = new List<string>();
	public List<string> dialogValues = new List<string>();
	public string defaultDialog = "";

	void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag(DashConstants.PLAYER))
			return;
		// The dialog paired with the rider playing, or else the default one.
		int index = dialogKeys.IndexOf(Data.GetCurrentRider());
		string dialog = index >= 0 ? dialogValues[index] : defaultDialog;
		// An empty name, which is the default's initial value, shows nothing.
		if (dialog != "")
			DialogManager.Instance.StartDialog(DialogManager.Instance.GetDialog(dialog));
	}
}
