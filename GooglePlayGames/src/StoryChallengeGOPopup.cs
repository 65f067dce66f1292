/*
 * Runs the story-map node popup: it titles itself with the node's name, shows the route's team
 * display, and gates the coin doubler on the player's medallions. The parameters arrive as the
 * node definition followed by its challenge set. Renting a character stores its id and grants it
 * through a request coroutine; a missing ad or a failed rental falls back to
 * FilthyCasualCharacterId. SetCharacterAndPlay prefers an owned rental character and applies the
 * route's team. The coin doubler spends all of the player's medallions at once.
 */
using UnityEngine;

public partial class StoryChallengeGOPopup : PopUpGO_SimpleYesNo, F_EventListener
{
    /// <summary>
    /// Folder prefix for character bust art.
    /// </summary>
    private const string CHARACTER_BUST_NAME_FORMAT = "Art/CharacterBusts/";
    public const string DRUM_ROTATION_RELAY = "drumRotationRelay";

    private bool relayRotation = false;

    [SerializeField]
    private LocalizableTextMeshPlus title;
    [SerializeField]
    private LocalizableTextMeshPlus titleDropShadow;
    [SerializeField]
    private F_Button coinDoublerButton;

    [SerializeField]
    private TeamRiderDisplay teamDisplay;
    [SerializeField]
    private TeamRiderDisplay teamButtonDisplay;

    [SerializeField]
    private tk2dSprite teamIcon1;
    [SerializeField]
    private tk2dSprite teamIcon2;

    private string challengeSetId;
    private string rentalCharacterId;

    private MapNodeDefinition nodeDefinition;

    [SerializeField]
    private F_Button continueButton;

    public override void CreatePopUpWindow(params object[] parameters)
    {
        //-------------------------------------
        // Initialize the View
        //-------------------------------------
        base.CreatePopUpWindow(parameters);
        // The order matches StoryChallengePopup's parameterObjects: the node definition first,
        // then its challenge set.
        nodeDefinition = (MapNodeDefinition)parameters[0];
        // Each title's reference value acts as a format string whose {0} becomes the node name.
        title.SetReferenceValue(string.Format(title.ReferenceValue, nodeDefinition.Name));
        titleDropShadow.SetReferenceValue(string.Format(titleDropShadow.ReferenceValue, nodeDefinition.Name));
        // The doubler is gated before anything else can change the medallion count.
        DisableCoinDoublerIfZero();


        SetupTeamDisplays();


        ChallengeSet challengeSet = (ChallengeSet)parameters[1];
        this.challengeSetId = challengeSet.Id;
    }

    private void SetupTeamDisplays()
    {
        // Routes without teams hide the team display altogether.
        if (nodeDefinition.GetRoute().HasTeams())
        {
            teamDisplay.TeamRouteDefinition = nodeDefinition.GetRoute();
        }
        else
        {
            teamDisplay.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Both team badges show the team's icon.
    /// </summary>
    private void SetupTeamName(TeamDefinition team)
    {
        teamIcon1.SetSprite(team.Icon);
        teamIcon2.SetSprite(team.Icon);
    }

    /// <summary>
    /// With no ad to pay for the rental, the race goes on as a failed rental does.
    /// </summary>
    private void OnAdNotReady(string characterId)
    {
        OnRentalFailed();
    }

    private void OnRentCharacter(string characterId)
    {
        // Renting locks the coin doubler, as the fallback in OnRentalFailed also does.
        coinDoublerButton.interactive = false;
        this.rentalCharacterId = characterId;
        StartGrantRentedCharacter();
    }

    private void OnContinue(F_Button button)
    {
        // Continuing without a rental passes FilthyCasualCharacterId; SetCharacterAndPlay still
        // prefers any rental id the player owns.
        SetCharacterAndPlay(PlayerInfo.Instance.FilthyCasualCharacterId);
        Exit();
    }

    private void OnRentalFailed()
    {
        coinDoublerButton.interactive = false;
        // Storing the fallback id means later SetCharacterAndPlay calls use it if the player owns
        // that rider.
        this.rentalCharacterId = PlayerInfo.Instance.FilthyCasualCharacterId;
        SetCharacterAndPlay(PlayerInfo.Instance.FilthyCasualCharacterId);
    }

    private void StartGrantRentedCharacter()
    {
        StartCoroutine(UWS_Control.Instance.RequestProcessing(
            UWS_Player.RenderRiderGrant(rentalCharacterId, rentalCharacterId =>
        {
            // The lambda's rentalCharacterId parameter shadows the field; it returns the duration
            // of the player's rent for that rider, or 0 when no rent matches.
            RiderUnlock rider = UWS_Control.Instance.gameData.HashIdGetObject(rentalCharacterId);
            foreach (UWS.Rent rent in UWS_Control.Instance.Player.rents)
            {
                if (rent.characterId == rider.Id)
                {
                    return rent.duration;
                }
            }
            return 0;
        })));
    }

    private void SetCharacterAndPlay(string characterId)
    {
        // An owned rental character overrides the requested id.
        if (rentalCharacterId != null && PlayerInfo.Instance.HasRider(rentalCharacterId))
        {
            characterId = rentalCharacterId;
        }
        // The team is set only when the node's route has teams.
        if (nodeDefinition.GetRoute().HasTeams())
        {
            PlayerInfo.Instance.SetTeam(nodeDefinition.GetRoute().Team);
        }
    }

    private void CoinDoublerOnClick(F_Button button)
    {
        string key = WebserverConstants.PlayerKeys.CURRENCY2;
        // The doubler costs every medallion the player holds, checked against the CURRENCY2 player
        // value; for example, a value of 5 and 3 medallions passes.
        if (UWS_Control.Instance.playerData[key] < PlayerInfo.Instance.PlayerMedallions)
        {
            NotEnoughMedallions(WebserverConstants.PlayerKeys.CURRENCY2, 
                WebserverConstants.PlayerKeys.CURRENCY2, PlayerInfo.Instance.PlayerMedallions, 0);
            return;
        }

        // With the numbers above, CURRENCY2 drops to 2 and the medallion count drops to 0 before
        // the currency is saved.
        UWS_Control.Instance.playerData[key] -= PlayerInfo.Instance.PlayerMedallions;
        PlayerInfo.Instance.AddMedallions(-PlayerInfo.Instance.PlayerMedallions);
        UWS_PersistManager.SaveCurrency(); 
        // A purchase disables the button for the rest of this popup.
        button.interactive = false;
    }

    protected override void ExitPanel(string[] parameters)
    {
        EventManager.Instance.RemoveHandler(this);
        base.ExitPanel(parameters);
        if (AnalyticsManager.Instance != null)
        {
            AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_MapNode_To_Lobby);
        }

    }

    private void OnLevelUp(EventParamsInfo epi)
    {
        UpdateCoinDoublerUI();
    }

    private void OnNodeStatusChanged(EventParamsInfo epi)
    {
        // If the current node has become non playable then exit
        if (MapManager.CurrentMap.SelectedNode &&
            MapManager.CurrentMap.SelectedNode.status != MapManager.NodeStatus.Playable)
        {
            this.Exit();
        }
    }

    protected override void OnDestroy()
    {
        // Handlers are removed here as well as in ExitPanel, in case the object is destroyed
        // without exiting.
        EventManager.Instance.RemoveHandler(this);
        base.OnDestroy();
    }

    private void DisplayTutorialHandForTutorial()
    {
        // Display tutorial fin for coin tutorial after fadein completes
        if (!TutorialManager.SessionTutorials.displayedShopCurrencyTutorial && TutorialManager.PersistedTutorials.displayedMysteryBoxTutorial)
        {
            // Shows the looping hand once the popup's fade-in finishes, and only once per session,
            // for players who have seen the mystery-box tutorial but not the shop-currency one.
            EventManager.Instance.AddOnlyOnceHandler(EventId.PopupFadeInCompleted,
                new EventManager.EventDelegate(
                    delegate
                    {
                        Tutorial_Hand.Show(300, 185, 0, Tutorial_Hand.States.LOOPING);
                        TutorialManager.SessionTutorials.displayedShopCurrencyTutorial = true;
                    }));
        }
    }

    /// <summary>
    /// The coin doubler is bought with all the player's medallions, so it can't be bought with
    /// none.
    /// </summary>
    private void DisableCoinDoublerIfZero()
    {
        coinDoublerButton.interactive = PlayerInfo.Instance.PlayerMedallions > 0;
    }

    private void UpdateCoinDoublerUI()
    {
        DisableCoinDoublerIfZero();
    }

    /// <summary>
    /// The player lacks the medallions the coin doubler costs (cost, of the currency under
    /// currencyKey, shown under displayKey), so it can't be bought.
    /// </summary>
    private void NotEnoughMedallions(string currencyKey, string displayKey, int cost, int available)
    {
        coinDoublerButton.interactive = false;
    }
}
