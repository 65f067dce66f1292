using System;
using UnityEngine;

/// <summary>
/// A clickable button. Every click listener, whatever name a caller adds it under (callback,
/// OnClick, onClickDelegate, addReleaseDelegate, OnRelease, ClickHandler, Clicked, AddDelegate,
/// AddInputDelegate, SetClickDelegate), goes into the one callback delegate, and a click calls it
/// unless the button is disabled or not interactive. Unity's mouse messages drive the button: down
/// and up call the press listeners (PointerDown/addDelegate_OnPressEnter,
/// PointerUp/addDelegate_OnPressExit), and a release over the button is a click.
/// </summary>
public class F_Button : MonoBehaviour
{
	public Action<F_Button> callback;
	public Action<F_Button> PointerEnter;
	public Action<F_Button> PointerExit;
	public Action<F_Button> PointerDown;
	public Action<F_Button> PointerUp;

	public bool interactive = true;
	public bool InputOverriden;

	private InputBinding inputMapping;

	public Action<F_Button> OnClick { get { return callback; } set { callback = value; } }
	public Action<F_Button> onClickDelegate { get { return callback; } set { callback = value; } }
	public Action<F_Button> addReleaseDelegate { get { return callback; } set { callback = value; } }
	public Action<F_Button> OnRelease { get { return callback; } set { callback = value; } }
	public Action<F_Button> ClickHandler { get { return callback; } set { callback = value; } }
	public Action<F_Button> Clicked { get { return callback; } set { callback = value; } }
	public Action<F_Button> addDelegate_OnPressEnter { get { return PointerDown; } set { PointerDown = value; } }
	public Action<F_Button> addDelegate_OnPressExit { get { return PointerUp; } set { PointerUp = value; } }

	public bool IsInteractible
	{
		get { return interactive; }
		set { interactive = value; }
	}

	public void SetIsEnabled(bool isEnabled)
	{
		interactive = isEnabled;
	}

	public void AddDelegate(Action<F_Button> listener)
	{
		callback += listener;
	}

	public void AddInputDelegate(Action<F_Button> listener)
	{
		callback += listener;
	}

	public void SetClickDelegate(Action<F_Button> listener)
	{
		callback = listener;
	}

	public void SetInputMapping(InputBinding binding)
	{
		inputMapping = binding;
	}

	public void SetButtonLabel(string label)
	{
		GetComponentInChildren<tk2dTextMesh>().text = label;
	}

	public Collider GetRawCollider()
	{
		return collider;
	}

	/// <summary>
	/// Calls every click listener, unless the button is disabled or not interactive.
	/// </summary>
	public void Click()
	{
		if (enabled && interactive && callback != null)
			callback(this);
	}

	private void OnMouseEnter()
	{
		if (PointerEnter != null)
			PointerEnter(this);
	}

	private void OnMouseExit()
	{
		if (PointerExit != null)
			PointerExit(this);
	}

	private void OnMouseDown()
	{
		if (PointerDown != null)
			PointerDown(this);
	}

	private void OnMouseUp()
	{
		if (PointerUp != null)
			PointerUp(this);
	}

	private void OnMouseUpAsButton()
	{
		Click();
	}
}
