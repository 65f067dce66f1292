/*
 * Shows one of three visuals for a button, unselected, pressed or selected, and switches between
 * them from the button's release, press-enter and press-exit callbacks. It starts unselected in
 * Start; a release selects, a press shows pressed, and leaving the press shows selected if that
 * visual is active at that moment, otherwise unselected. Callbacks from a button other than the
 * F_Button on this object are ignored. SetState lets other code, such as RadioButtonGroup, set the
 * visual directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.UI.Input;
using Assets.Scripts.Events;
using M8;
using Assets.Scripts.Utils.Encoding;

public class VisualStateButtonDecorator : BaseMonoBehaviour {
	#region Inspector properties
	
	/// <summary>
	/// Visuals indexed by ButtonState value and filled in Awake; the state methods use the three
	/// fields directly.
	/// </summary>
	private GameObject[] buttonVisuals;

	[SerializeField]
	private F_Button button;
	[SerializeField]
	private GameObject unselectedButtonVisual;
	[SerializeField]
	private GameObject pressedButtonVisual;
	[SerializeField]
	private GameObject selectedButtonVisual;
	
	#endregion

	#region	Public Interface

	public enum ButtonState {
		Unselected = 0,
		Pressed = 1,
		Selected = 2
	}
	/// <summary>
	/// Number of ButtonState values, 3, which sizes buttonVisuals.
	/// </summary>
	private static readonly int buttonStateCount = Enum.GetValues(typeof(ButtonState)).Length;

	public void SetState(ButtonState state)
	{
		ActivateSingleButtonVisualWithButtonState(state);
	}

	public F_Button GetButton()
	{
		return button;
	}

	/// <summary>
	/// The buttons whose clicks drive these visuals: this decorator's one button.
	/// </summary>
	public IEnumerable<F_Button> states
	{
		get { yield return button; }
	}

	/// <summary>
	/// Clicks the given button as a press would, so its listeners (this decorator's included) run.
	/// </summary>
	public void ButtonClicked(F_Button clicked)
	{
		clicked.Click();
	}

	#endregion

	#region Initialization

	private void Awake()
	{
		FillButtonVisuals();
	}

	private void Start()
	{
		// Start order between objects is not fixed, so a SetState made from another object's Start
		// can be overwritten here.
		ActivateSingleButtonVisualWithButtonState(ButtonState.Unselected);

		AddButtonListeners();
	}

	private void FillButtonVisuals() {
		buttonVisuals = new GameObject[buttonStateCount];
		buttonVisuals[(int) ButtonState.Unselected] = unselectedButtonVisual;
		buttonVisuals[(int) ButtonState.Pressed] = pressedButtonVisual;
		buttonVisuals[(int) ButtonState.Selected] = selectedButtonVisual;
	}

	private void AddButtonListeners() {
		AddButtonClickListener(button, OnClick);
		AddButtonPressEnterListener(button, OnPressEnter);
		AddButtonPressExitListener(button, OnPressExit);
	}

	private void AddButtonClickListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addReleaseDelegate += listener;
	}

	private void AddButtonPressEnterListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addDelegate_OnPressEnter += listener;
	}

	private void AddButtonPressExitListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addDelegate_OnPressExit += listener;
	}
	#endregion

	#region Interface Callbacks

	private void OnClick(F_Button button) {
		if (button != gameObject.GetComponent<F_Button>()) //ensures only the button attached to this instance can affect the visuals
			return;
		ActivateSingleButtonVisualWithButtonState(ButtonState.Selected);
	}
	
	private void OnPressEnter(F_Button button) {
		if (button != gameObject.GetComponent<F_Button>())
			return;
		ActivateSingleButtonVisualWithButtonState(ButtonState.Pressed);
	}
	
	private void OnPressExit(F_Button button) {
		if (button != gameObject.GetComponent<F_Button>())
			return;

		// The active flag of the selected visual is the only record of selection; no state field
		// is kept.
		ActivateSingleButtonVisualWithButtonState(selectedButtonVisual.activeSelf ? ButtonState.Selected : ButtonState.Unselected);

		SS.UI_MENU_NAV_SELECT();
	}
	#endregion

	#region Helper Methods

	/// <summary>
	/// Sets each visual active exactly when its state matches, so one shows at a time; all three
	/// fields must be assigned.
	/// </summary>
	private void ActivateSingleButtonVisualWithButtonState(ButtonState state) {
		ActivateIfStatesEqual(unselectedButtonVisual, ButtonState.Unselected, state);
		ActivateIfStatesEqual(pressedButtonVisual, ButtonState.Pressed, state);
		ActivateIfStatesEqual(selectedButtonVisual, ButtonState.Selected, state);
	}

	private void ActivateIfStatesEqual(GameObject buttonVisual, ButtonState state1, ButtonState state2) {
		buttonVisual.SetActive(state1 == state2);
	}
	#endregion

	#region Cleanup

	/// <summary>
	/// Removes the three listeners added in Start; each removal skips a null button.
	/// </summary>
	private void OnDestroy() {
		RemoveButtonListeners();
	}

	private void RemoveButtonListeners() {
		RemoveButtonClickListener(button, OnClick);
		RemoveButtonPressEnterListener(button, OnPressEnter);
		RemoveButtonPressExitListener(button, OnPressExit);
	}
	
	private void RemoveButtonClickListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addReleaseDelegate -= listener;
	}

	private void RemoveButtonPressEnterListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addDelegate_OnPressEnter -= listener;
	}

	private void RemoveButtonPressExitListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addDelegate_OnPressExit -= listener;
	}
	#endregion
}
