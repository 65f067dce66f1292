/*
 * Passes the obscure and reveal background events on to the veil: registered as an F_EventListener
 * for both names, its handlers broadcast a message of the same name to backgroundVeil, which Unity
 * delivers to every component on that object and its children.
 */
using UnityEngine;

public class FeCameraEffects : MonoBehaviour, F_EventListener
{
	public const string OBSCURE_BACKGROUND	= "ObscureBackground";
	public const string REVEAL_BACKGROUND	= "RevealBackground";

	[SerializeField]
	GameObject backgroundVeil;
	
	private void Start()
	{
		// Registers only for events that already exist, with the same guards on removal in
		// OnDestroy.
		if (_EventManager.DoesEventExist(OBSCURE_BACKGROUND))
			_EventManager.RegisterListener(OBSCURE_BACKGROUND, this);
		if (_EventManager.DoesEventExist(REVEAL_BACKGROUND))
			_EventManager.RegisterListener(REVEAL_BACKGROUND, this);
	}

	private void OnDestroy()
	{
		if (_EventManager.DoesEventExist(OBSCURE_BACKGROUND))
			_EventManager.RemoveListener(OBSCURE_BACKGROUND, this);
		if (_EventManager.DoesEventExist(REVEAL_BACKGROUND))
			_EventManager.RemoveListener(REVEAL_BACKGROUND, this);
	}

	private void ObscureBackground(EventParamsInfo epi)
	{
		backgroundVeil.BroadcastMessage("ObscureBackground");
	}

	private void RevealBackground(EventParamsInfo epi)
	{
		backgroundVeil.BroadcastMessage("RevealBackground");
	}
}
