/*
 * Keeps at most one of radioButtons selected. A click on any of their buttons finds the decorator
 * whose GetButton matches and makes it active, turning the previous one to Unselected.
 * SetActiveButton ignores the button already active and any decorator not in the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.UI.Input;
using Assets.Scripts.Utils.Encoding;

public class RadioButtonGroup : BaseMonoBehaviour {

	[SerializeField]
	private List<VisualStateButtonDecorator> radioButtons;
	/// <summary>
	/// Shown as selected in Start; this check does not require it to be in radioButtons.
	/// </summary>
	[SerializeField]
	private VisualStateButtonDecorator activeButton;

	public void SetActiveButton(VisualStateButtonDecorator activeButton) {
		if (activeButton == this.activeButton || !radioButtons.Contains(activeButton))
			return;
		
		if (this.activeButton != null)
			this.activeButton.SetState(VisualStateButtonDecorator.ButtonState.Unselected);
		
		activeButton.SetState(VisualStateButtonDecorator.ButtonState.Selected);
		this.activeButton = activeButton;
	}

	private void Start()
	{
		if (activeButton != null)
			activeButton.SetState(VisualStateButtonDecorator.ButtonState.Selected);
		AddButtonListeners();
	}

	private void AddButtonListeners() {
		foreach (VisualStateButtonDecorator radioButton in radioButtons) {
			// Null decorators and null buttons are skipped by the overloads below.
			AddButtonClickListener(radioButton, RadioButtonOnClick);
		}
	}

	private void AddButtonClickListener(VisualStateButtonDecorator buttonDecorator, Action<F_Button> listener) {
		if (buttonDecorator == null)
			return;
		F_Button button = buttonDecorator.GetButton();
		AddButtonClickListener(button, listener);
	}

	private void AddButtonClickListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addReleaseDelegate += listener;
	}

	private void RadioButtonOnClick(F_Button button) {
		// The first decorator whose button is the one clicked; if none matches, FirstOrDefault
		// gives null.
		VisualStateButtonDecorator activeButton = (from radioButton in radioButtons where radioButton.GetButton() == button select radioButton).FirstOrDefault();
		SetActiveButton(activeButton);
	}
}
