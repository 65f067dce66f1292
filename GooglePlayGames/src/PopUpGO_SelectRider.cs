/*
 * Runs rider selection with rent and buy tabs around a team display. On open it wires the tab
 * buttons, picks the tab from IS_RENT_ONLY, loads the selected rider's team and logo, refreshes
 * the costume cache and listens for close, ad-not-ready and ad-reward events. An ad reward opens
 * the rental reward pop-up for rentalCharacterId, and its result goes to SetCharacterAndContinue,
 * which selects the character, exits as OK and saves. Closing and an unready ad both exit as BACK,
 * and all three paths post PLAY_BUTTON_CLICK with false.
 */
global using PopUp_SelectRider = PopUpGO_SelectRider;
using System.Collections.Generic;
using UnityEngine;

public partial class PopUpGO_SelectRider : PopUpGOAbstract, F_EventListener
{
	public const string TEAM_ICON_PATH = "Art/TeamIcons105/";
	public const string INACTIVE_TAB_ART = "Art/DefaultUi/graphic_rent-or-buy_purple-panel_back";
	public const string ACTIVE_TAB_ART = "Art/DefaultUi/graphic_rent-or-buy_purple-panel_front";
	private const float ACTIVE_Z = -.4f;
	private const float INACTIVE_Z = -.3f;
    /// <summary>
    /// Static, so it outlives this window and is shared by every instance; each open overwrites the
    /// entries of the current riders.
    /// </summary>
    private static      Dictionary<string, string> currentCharacterCostumes = null;

    public const string TEAM_LEVEL_SELECT_SCREEN_ACTIVATE = "TEAM_LEVEL_SELECT_SCREEN_ACTIVATE";

    [SerializeField] private tk2dSpriteFromTexture teamLogo;
    [SerializeField] private TeamRiderDisplay teamRiderDisplay;
    TeamDefinition currentTeam;
	
	/// <summary>
	/// Set by OnRentCharacter and passed to the rental reward pop-up when an ad reward arrives; it
	/// is null if no rental was chosen.
	/// </summary>
	private string rentalCharacterId;

	public bool disableOnExit;
	/// <summary>
	/// Set to the chosen id before the OK exit.
	/// </summary>
	public string ResultRiderId;
	
	private bool isRentedTabActive;
	[SerializeField] private GameObject rentTabRoot;
	[SerializeField] private GameObject buyTabRoot;
	[SerializeField] private F_Button buyTabButton;
	[SerializeField] private F_Button rentTabButton;
	[SerializeField] private tk2dSpriteFromTexture rentTabBackground;
	[SerializeField] private tk2dSpriteFromTexture buyTabBackground;

    public override void CreatePopUpWindow(params object[] parameters)
    {
        // SetProperTab runs before SetupTeamDisplays, so the team display is told the active tab
        // before its Setup call.
        SetupButtons();
        SetProperTab();
        SetupTeamDisplays();
        InitCostumes();

        EventManager.GetInstance().AddListener(EventId.CLOSE_POPUP, "PopUp_SelectRider.CLOSE_POPUP", ClosePopup);
        EventManager.GetInstance().AddListener(EventId.AD_NOT_READY, "PopUp_SelectRider.AD_NOT_READY", OnAdNotReady);

        // Registered under a name built from the event id, which OnDestroy also uses for a second
        // removal by name.
        EventManager.GetInstance().AddListener(EventId.AD_REWARD, EventId.AD_REWARD.ToString() + "_PopUpGO_SelectRider", StartGrantRentedCharacter);
    }

    private void SetupButtons()
    {
        // Removing before adding keeps a single handler per button even if setup runs more than
        // once.
        buyTabButton.OnClick -= OnBuyTabButton;
        buyTabButton.OnClick += OnBuyTabButton;

        rentTabButton.OnClick -= OnRentTabButton;
        rentTabButton.OnClick += OnRentTabButton;
    }

	private void SetProperTab()
	{
		// IS_RENT_ONLY true opens the rent tab; any other setting opens the buy tab.
		if (RunMode.Instance.GetCurrentRunSetting(RunModeConstants.IS_RENT_ONLY) == true)
		{
			OnRentTabButton(null);
		}
		else
		{
			OnBuyTabButton(null);
		}
	}

  /// <summary>
  /// Disables its own button, shows the rent root at ACTIVE_Z (-0.4) and the buy root at INACTIVE_Z
  /// (-0.3), swaps the background art and passes the tab state to the team display.
  /// </summary>
  private void OnRentTabButton(F_Button button)
	{        
		rentTabButton.SetIsEnabled(false);
		buyTabButton.SetIsEnabled(true);

		isRentedTabActive = true;

		CheckAndSetGameObject(rentTabRoot, true);
		CheckAndSetGameObject(buyTabRoot, false);
		
		rentTabRoot.transform.localPosition = new Vector3(rentTabRoot.transform.localPosition.x, rentTabRoot.transform.localPosition.y, ACTIVE_Z);
		buyTabRoot.transform.localPosition = new Vector3(buyTabRoot.transform.localPosition.x, buyTabRoot.transform.localPosition.y, INACTIVE_Z);
		rentTabBackground.Load(ACTIVE_TAB_ART);
		buyTabBackground.Load(INACTIVE_TAB_ART);
		
		if (teamRiderDisplay != null)
		{
			teamRiderDisplay.SwitchTabs(isRentedTabActive);
		}
	}

  /// <summary>
  /// Mirror of OnRentTabButton with the roles of the two tabs reversed.
  /// </summary>
  private void OnBuyTabButton(F_Button button)
	{
		rentTabButton.SetIsEnabled(true);
		buyTabButton.SetIsEnabled(false);

		isRentedTabActive = false;

		CheckAndSetGameObject(rentTabRoot, false);
		CheckAndSetGameObject(buyTabRoot, true);

		rentTabRoot.transform.localPosition = new Vector3(rentTabRoot.transform.localPosition.x, rentTabRoot.transform.localPosition.y, INACTIVE_Z);
		buyTabRoot.transform.localPosition = new Vector3(buyTabRoot.transform.localPosition.x, buyTabRoot.transform.localPosition.y, ACTIVE_Z);
		rentTabBackground.Load(INACTIVE_TAB_ART);
		buyTabBackground.Load(ACTIVE_TAB_ART);

		if (teamRiderDisplay != null)
		{
			teamRiderDisplay.SwitchTabs(isRentedTabActive);
		}
	}

    private void SetupTeamDisplays()
    {
        GetTeamDef();
        SetupTeamName(currentTeam);
        teamRiderDisplay.SetLogo(teamLogo);
        teamRiderDisplay.Setup(currentTeam.ID);
    }

    /// <summary>
    /// The team shown is the one of the selected rider.
    /// </summary>
    private void GetTeamDef()
    {
        currentTeam = TeamDefinition.GetTeamOfRider(CharacterDataManager.GetInstance().GetTeamData().CharacterID);
    }

    private void SetupTeamName(TeamDefinition teamDef)
    {
        teamLogo.Load(CoreDefinitions.ART_DIRECTORY + teamDef.logoArt);
    }

    /// <summary>
    /// Exits as BACK, then posts PLAY_BUTTON_CLICK with false.
    /// </summary>
    private void ClosePopup(EventParamsInfo epi)
    {
        ExitPanel(new string[] { ExitButtonResult.BACK.ToString()});
        EventManager.GetInstance().PostEvent(EventId.PLAY_BUTTON_CLICK, EventParamsFactory.GetInstance().GetEventParamsInfo(EventParmType.BOOL, false));            
    }

    void OnDestroy()
    {
        EventManager.GetInstance().RemoveListener(EventId.CLOSE_POPUP, ClosePopup);
        // AD_REWARD is removed twice, once by handler and once by the name it was registered
        // under.
        EventManager.GetInstance().RemoveListener(EventId.AD_REWARD, StartGrantRentedCharacter);
        EventManager.GetInstance().RemoveListener(EventId.AD_NOT_READY, OnAdNotReady);

        EventManager.GetInstance().RemoveListener(EventId.AD_REWARD, EventId.AD_REWARD.ToString() + "_PopUpGO_SelectRider");
    }

    /// <summary>
    /// Opens the rental reward pop-up with rentalCharacterId as its extra parameter and
    /// SetCharacterAndContinue as its callback.
    /// </summary>
    private void StartGrantRentedCharacter()
    {
        Utils.CreatePopUp("PopUp_RentalReward", "PopUp_RentalReward", SetCharacterAndContinue, rentalCharacterId);
    }

    private void SetCharacterAndContinue(string characterId)
    {
		// The exit is reported before SaveAsync is called, so the caller sees OK and ResultRiderId
		// before the save starts.
		CharacterDataManager.GetInstance().GetTeamData().SelectCharacter(characterId);	
		ResultRiderId = characterId;
        ExitPanel(new string[]{ExitButtonResult.OK.ToString()});
        CharacterDataManager.GetInstance().GetTeamData().SaveAsync();
        EventManager.GetInstance().PostEvent(EventId.PLAY_BUTTON_CLICK, EventParamsFactory.GetInstance().GetEventParamsInfo(EventParmType.BOOL, false));
    }

    /// <summary>
    /// The costume each rider wears, kept for the whole session.
    /// </summary>
    private void InitCostumes()
    {
        if (currentCharacterCostumes == null)
        {
            currentCharacterCostumes = new Dictionary<string, string>();
        }
        // Overwrites the entry of every rider in gameData; entries for ids no longer there are
        // kept.
        foreach (string riderId in DashApplication.gameData.Riders.Keys)
        {
            currentCharacterCostumes[riderId] = PlayerInfo.singleton.GetEquippedCosmicuniqueById(riderId);
        }
    }

    private void OnRentCharacter(string characterId)
	{
		rentalCharacterId = characterId;
    }

    /// <summary>
    /// Tells the player the rental could not be had.
    /// </summary>
    private void OnRentalFailed()
    {
        Utils.CreatePopUp(typeof(PopUpGO_RentalFailed).Name, "ui_rental_failed");
    }

    /// <summary>
    /// Ignores the character id and leaves as BACK, like ClosePopup.
    /// </summary>
    private void OnAdNotReady(string characterId)
    {
        ExitPanel(new string[]{ExitButtonResult.BACK.ToString()});
        EventManager.GetInstance().PostEvent(EventId.PLAY_BUTTON_CLICK, EventParamsFactory.GetInstance().GetEventParamsInfo(EventParmType.BOOL, false));
    }

    protected override void ExitPanel(string[] parameters)
    {
        if (_exitCallback != null)
        {
            _exitCallback(parameters);
        }
    }
	
	/// <summary>
	/// Skips a null object.
	/// </summary>
	private void CheckAndSetGameObject(GameObject obj, bool active)
	{
		if (obj != null)
		{
			obj.SetActive(active);
		}
	}
}
