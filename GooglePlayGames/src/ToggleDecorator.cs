/*
 * A two-state toggle: a click on button flips state between On and Off and shows onVisual or
 * offVisual to match. IsOn, Toggle and SetToggle all go through SetState, which updates the
 * visuals before storing the state. The state set in the inspector is shown in Awake and again in
 * Start.
 */
using System;
using UnityEngine;
using Assets.Scripts.UI.Input;
using Assets.Scripts.Events;
using M8;
using Assets.Scripts.Utils.Encoding;

public class ToggleDecorator : BaseMonoBehaviour {
	#region Inspector properties
	
	[SerializeField]
	private F_Button button;
	[SerializeField]
	private GameObject onVisual;
	[SerializeField]
	private GameObject offVisual;
	/// <summary>
	/// Serialized, so the inspector value is the starting state.
	/// </summary>
	[SerializeField]
	private DashEnums.Toggle state;
	
	#endregion

	#region	Public Interface

	public void SetState(DashEnums.Toggle newState)
	{
		ActivateVisualsForState(newState);

		state = newState;
	}

	public bool IsOn
	{
		get { return state == DashEnums.Toggle.On; }
		set { SetState(value ? DashEnums.Toggle.On : DashEnums.Toggle.Off); }
	}

	public DashEnums.Toggle Toggle
	{
		get { return state; }
		set { SetState(value); }
	}

	public void SetToggle(bool isOn)
	{
		IsOn = isOn;
	}

	#endregion

	#region Initialization

	protected override void Awake()
	{
		button.addReleaseDelegate += OnClick;
		
		// Makes sure the button has an F_ButtonPressController.
		F_ButtonPressController pressController = button.gameObject.GetOrAddComponent<F_ButtonPressController>();
		
		button.addDelegate_OnPressExit += (pressedButton) =>
		{
			SS.UI_MENU_NAV_SELECT();
		};
		
		ActivateVisualsForState(state);
	}

	/// <summary>
	/// Shows the state as it stands once everything has woken, in case it was set since Awake.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		ActivateVisualsForState(state);
	}

	private void AddButtonClickListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addReleaseDelegate += listener;
	}
	#endregion

	#region Interface Callbacks

	private void OnClick(F_Button button) {
		// Any value other than On turns to On.
		SetState(state == DashEnums.Toggle.On ? DashEnums.Toggle.Off : DashEnums.Toggle.On);
	}

	private void ActivateVisualsForState(DashEnums.Toggle state) {
		// Values other than Off and On leave both visuals as they are.
		switch (state) {
			case DashEnums.Toggle.Off:
				onVisual.SetActive(false);
				offVisual.SetActive(true);
				break;
			case DashEnums.Toggle.On:
				onVisual.SetActive(true);
				offVisual.SetActive(false);
				break;
		}
	}
	#endregion

	#region Cleanup

	protected override void OnDestroy() {
		// Removes the click handler added in Awake before the base cleanup runs.
		RemoveButtonClickListener(button, OnClick);

		base.OnDestroy();
	}
	
	private void RemoveButtonClickListener(F_Button button, Action<F_Button> listener) {
		if (button == null)
			return;
		button.addReleaseDelegate -= listener;
	}
	#endregion
}
