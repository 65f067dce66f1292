using System;
using UnityEngine;

/// <summary>
/// Opens a popup of the given window class under a parent, then hands the callback a
/// PopupManager.PopupAddEvent carrying this displayer, whose popup is the window opened.
/// </summary>
public class CustomPopupDisplayer
{
	public PopUpGOAbstract popup;

	private readonly Type popupType;
	private readonly Transform parent;
	private readonly bool modal;
	private readonly Action<EventParamsInfo> onAdded;

	public CustomPopupDisplayer(Type popupType, Transform parent, bool modal, Action<EventParamsInfo> onAdded)
	{
		this.popupType = popupType;
		this.parent = parent;
		this.modal = modal;
		this.onAdded = onAdded;
	}

	public void Display()
	{
		popup = GuiManager.InitializeAndOpenPopUp(popupType, false, modal);
		popup.transform.parent = parent;
		PopupManager.PopupAddEvent added = new PopupManager.PopupAddEvent();
		added.displayer = this;
		onAdded(added);
	}
}
