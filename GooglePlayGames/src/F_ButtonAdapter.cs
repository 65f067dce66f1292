using System;
using UnityEngine;

/// <summary>
/// Gives the F_Button on this object or above it a single click listener: OnClick replaces the
/// listener set before, and null clears it.
/// </summary>
public class F_ButtonAdapter : MonoBehaviour
{
	private Action<F_Button> listener;

	public void OnClick(Action<F_Button> newListener)
	{
		F_Button button = GetComponentInParent<F_Button>();
		button.callback -= listener;
		listener = newListener;
		button.callback += listener;
	}
}
