using UnityEngine;

public class GliderSelectButton : BaseMonoBehaviour, F_EventListener
{
    [SerializeField] private F_Button glidersButton;
    [SerializeField] private tk2dSpriteFromTexture gliderIcon;
    [SerializeField] private GameObject gliderOffState;
    [SerializeField] private GameObject selectedState;
	
	void Start()
	{
	}
	
	void DisableButton()
	{
	}
	
	void EnableButton()
	{
		// Does nothing if no PopUpHubLauncher instance exists.
		if (PopUpHubLauncher.Instance == null)
		{
			return;
		}
	}

    void OnDestroy()
    {
        // Unsubscribes so notifications stop reaching a destroyed button.
        this.RemoveAllEventListeners();
    }

	void HandleTutorialSetup(EventParamsInfo epi)
	{
	}
	
	void GliderPopupClosed(EventParamsInfo epi)
	{
	}
	
	void OnGliders(F_Button button)
	{
	}
	
	void OnGliderSelected( EventParamsInfo epi)
	{
	}

    void RefreshGliderIcon()
    {
    }
}
