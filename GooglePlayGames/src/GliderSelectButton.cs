/*
 * Drives the menu's glider button. A click marks it selected and opens GliderSelectGOPopup on the
 * current glider, and the selection and popup-closed events reload the icon for the current glider
 * id. Tutorial stage events disable it outside the Default stage.
 */
using UnityEngine;

public class GliderSelectButton : BaseMonoBehaviour, F_EventListener
{
    [SerializeField] private F_Button glidersButton;
    [SerializeField] private tk2dSpriteFromTexture gliderIcon;
    [SerializeField] private GameObject gliderOffState;
    [SerializeField] private GameObject selectedState;
	
	void Start()
	{
		glidersButton.OnClick += OnGliders;
		F_EventManager.AddListener(GliderSelectGOPopup.GLIDERSELECTED, OnGliderSelected);
		F_EventManager.AddListener(GliderSelectGOPopup.CLOSED_GLIDER_POPUP, GliderPopupClosed);
		F_EventManager.AddListener(Tutorial.TUTORIAL_STAGE_CHANGED, HandleTutorialSetup);
		RefreshGliderIcon();
	}
	
	void DisableButton()
	{
		glidersButton.SetIsEnabled(false);
		gliderOffState.SetActive(true);
	}
	
	void EnableButton()
	{
		// With no popup launcher present, the button is left as it is.
		if (PopUpHubLauncher.Instance == null)
		{
			return;
		}
		glidersButton.SetIsEnabled(true);
		gliderOffState.SetActive(false);
	}

    void OnDestroy()
    {
        this.RemoveAllEventListeners();
    }

	/// <summary>
	/// The gliders stay closed while a tutorial stage (the event's intParam1) runs.
	/// </summary>
	void HandleTutorialSetup(EventParamsInfo epi)
	{
		if ((Tutorial.TutorialStage)epi.intParam1 == Tutorial.TutorialStage.Default)
		{
			EnableButton();
		}
		else
		{
			DisableButton();
		}
	}
	
	void GliderPopupClosed(EventParamsInfo epi)
	{
		// Clears the mark set in OnGliders and picks up any glider change made in the popup.
		selectedState.SetActive(false);
		RefreshGliderIcon();
	}
	
	/// <summary>
	/// Opens the glider select screen on the glider flown now.
	/// </summary>
	void OnGliders(F_Button button)
	{
		selectedState.SetActive(true);
		PopUpHubLauncher.OpenPopUp(typeof(GliderSelectGOPopup), false, PlayerInfo.singleton.CurrentGliderId);
	}
	
	void OnGliderSelected( EventParamsInfo epi)
	{
		RefreshGliderIcon();
	}

    void RefreshGliderIcon()
    {
        // The art path is the glider art prefix followed by the current glider id.
        gliderIcon.Load(CharacterLoader.GLIDER_ART_PREFIX + PlayerInfo.singleton.CurrentGliderId);
    }
}
