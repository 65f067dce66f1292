using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Front of GuiManager used by the world drum screens: it opens pop-ups by type, keeps the ones
/// it opened, newest last, closes them by type or back to one of them, and runs work after a
/// delay.
/// </summary>
public class PopUpService : SingletonManager<PopUpService>
{
	/// <summary>
	/// How a pop-up leaves; nothing is drawn, so every mode closes it at once.
	/// </summary>
	public enum RemoveModeMask
	{
		IMMEDIATE_FADE
	}

	private readonly List<KeyValuePair<PopupType, PopUpGOAbstract>> opened = new List<KeyValuePair<PopupType, PopUpGOAbstract>>();

	/// <summary>
	/// Opens the pop-up of that type; its window gets the parameters.
	/// </summary>
	public PopUpGOAbstract Create(PopupType popupType, EventParamsInfo parameters = null)
	{
		PopUpGOAbstract popup = parameters == null ? GuiManager.AddPopUp(popupType) : GuiManager.AddPopUp(popupType, parameters);
		opened.Add(new KeyValuePair<PopupType, PopUpGOAbstract>(popupType, popup));
		return popup;
	}

	public void Remove(PopupType popupType, RemoveModeMask mode)
	{
		int index = opened.FindLastIndex(entry => entry.Key == popupType);
		GuiManager.Instance.Close(opened[index].Value);
		opened.RemoveAt(index);
	}

	/// <summary>
	/// Closes the pop-ups opened after the newest one of that type name.
	/// </summary>
	public void PopUntil(string popupName)
	{
		while (opened.Count > 0 && opened[opened.Count - 1].Key.ToString() != popupName)
		{
			GuiManager.Instance.Close(opened[opened.Count - 1].Value);
			opened.RemoveAt(opened.Count - 1);
		}
	}

	/// <summary>
	/// Runs the work after delay seconds.
	/// </summary>
	public void QueueProcess(float delay, Action work)
	{
		StartCoroutine(RunAfter(delay, work));
	}

	private IEnumerator RunAfter(float delay, Action work)
	{
		yield return new WaitForSeconds(delay);
		work();
	}
}
