using UnityEngine;

/// <summary>
/// Base of the scripts whose methods other peers may call (the ones marked [NetCall]). Subclasses
/// call OnEnable, OnDisable and OnDestroy through base; on destroy an event listener's handlers are
/// taken off the event bus.
/// </summary>
public class NetMonoBehaviour : BaseMonoBehaviour
{
	protected virtual void OnEnable()
	{
	}

	protected virtual void OnDisable()
	{
	}

	protected override void OnDestroy()
	{
		F_EventListener listener = this as F_EventListener;
		if (listener != null)
			F_Event.RemoveListener(listener);
		base.OnDestroy();
	}
}
