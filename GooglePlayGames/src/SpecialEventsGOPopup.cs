/*
 * Shows the selected special event with its name, description, end time, the player's leaderboard
 * standing and the prize tiers. Awake sets EventStatus from the event data, and StartEventClick
 * later branches on that status: an active event queues a normal-speed race start, and an ended or
 * failed one just closes. The EVENT_ENABLED path shows a loading screen and fetches the player
 * before asking them to confirm their data. EnableSpecialEvent hands over to the lobby's
 * special-event screen; EquipDefaultAbilities fills empty ability slots.
 */
using System;
using System.Linq;
using UnityEngine;

public class SpecialEventsGOPopup : PopUpGOAbstract, F_EventListener
{
    // Event Status types
    private const string EVENT_ENABLED = "event_enabled";
    /// <summary>
    /// Status values for EventStatus; StartEventClick switches on them.
    /// </summary>
    private const string EVENT_STATUS_ACTIVE = "event_active";
    private const string EVENT_STATUS_ENDED = "event_ended";
    private const string EVENT_STATUS_SERVER_ERROR = "event_server_error";

    public F_Button StartEvent;
    
    /// <summary>
    /// Set in Awake and read only by StartEventClick.
    /// </summary>
    private string EventStatus;

    /// <summary>
    /// Shows the selected event: its info, the player's rank and its prizes; the start button acts
    /// on the event's status.
    /// </summary>
    public void Awake()
    {
        base.Awake();
        // Wired before the data check, so the button works even when the event has ended.
        StartEvent.OnClick = StartEventClick;
        EventManager.Instance.AddListener(EVENT_ENABLED, EnableSpecialEvent);

        SpecialEventData eventData = SpecialEventsData.Instance.GetEventData(SpecialEventsManager.Instance.SelectedEventID);
        // A missing or inactive event leaves every widget untouched, and the start button then
        // only closes the popup.
        if (eventData == null || !eventData.eventIsActive)
        {
            EventStatus = EVENT_STATUS_ENDED;
            return;
        }
        EventStatus = EVENT_STATUS_ACTIVE;

        foreach (SpecialEventsInfoWidget info in GetComponentsInChildren<SpecialEventsInfoWidget>(true))
        {
            info.SetupSpecialEventsInfoWidget(eventData.eventNameKey, eventData.eventDescriptionKey, eventData.eventEndTimeUTC);
        }
        foreach (SpecialEventLeaderBoardWidget board in GetComponentsInChildren<SpecialEventLeaderBoardWidget>(true))
        {
            board.SetupWidget();
        }
        // The prize widgets show the event's tiers in turn.
        EventRewardSet rewards = SpecialEventsData.Instance.GetEventRewards(eventData.eventID);
        SpecialEventPrizeWidget[] prizes = GetComponentsInChildren<SpecialEventPrizeWidget>(true);
        int index = 0;
        // Records fill the prize widgets in order, and extra records are skipped; 5 records and 3
        // widgets fill only the first three. No reward set fills none.
        foreach (EventRewardRecord record in rewards == null ? new EventRewardRecord[0] : rewards.eventRewardRecords.Values.ToArray())
        {
            if (index < prizes.Length)
            {
                prizes[index].SetupWidget(record);
            }
            index++;
        }
    }

    protected override void ExitPanel(string[] parameters)
    {
        EventManager.Instance.RemoveHandler(this);
        base.ExitPanel(parameters);
        if (AnalyticsManager.Instance != null)
        {
            AnalyticsManager.Instance.SendScreenView(ScreenViewEventArgs.ScreenType.Clicked_Events_To_Lobby);
        }
    }

    public void StartEventClick(F_Button button)
    {
        switch(EventStatus)
        {
            case EVENT_ENABLED:
                // Get the ball rolling,  by uploading local and downloading to get the server status
                // But first show a loading screen
                Exit();
                // The popup exits first, and the loading screen is queued before the request
                // coroutine starts.
                EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ShowFullScreenLoading, ErrorConstants.WAIT_LOADING));

                StartCoroutine(UWS_Control.Instance.RequestProcessing(() =>
                {
                    string statusMessage;

                    // PopupConfirmPlayerDataToContinue.Show is the GET's completion callback; a
                    // non-blank status is only logged.
                    statusMessage = UWS_player.GET(UWS_Control.Instance.Player,
                        PopupConfirmPlayerDataToContinue.Show);

                    if (!statusMessage.IsNullOrWhiteSpace())
                    {
                        Debug.LogError("[refact] " + statusMessage);
                    }

                }));

                break;
            case EVENT_STATUS_ACTIVE:
                // An active event starts the race at normal speed without closing the popup.
                EventManager.Instance.QueueEvent(new EventInfo_I(EventId.RaceStart, GameConstants.Level_Speed.NORMAL));
                break;
            case EVENT_STATUS_ENDED:
            case EVENT_STATUS_SERVER_ERROR:
                Exit();
                break;
        }
    }
    /// <summary>
    /// Equip the default abilities
    /// </summary>
    public static void EquipDefaultAbilities()
    {
        // Equip the best ability of each type
        for (int i = 0; i < UWS.PersistManager.Instance.AbilityManager.Abilities.Count(); i++)
        {
            // Each owned, equippable ability is equipped only if no ability of its type is
            // equipped yet; otherwise it is just logged as already equipped.
            var ability = UWS.PersistManager.Instance.AbilityManager.Abilities[i];

            if (ability.Owned && ability.Availability == UWS.AbilityAvailability.Equippable)
            {
                if (!UWS.PersistManager.Instance.AbilityManager.IsEquipped(ability.Type))
                {
                    UWS.PersistManager.Instance.AbilityManager.Equip(ability.Id);
                    Debug.LogWarning("[special] Equip " + ability.Id);
                }
                else
                {
                    Debug.LogWarning("[special] Already equipped " + ability.Id);
                }
            
            }
        }
    }

    public void EnableSpecialEvent(EventParamsInfo epi)
    {
        // The handlers are removed first, so the event is not handled again while the popup exits
        // and the special-event screen opens.
        EventManager.Instance.RemoveHandler(this);
        UWS.PersistManager.Instance.SaveData();
        Exit();
        MainLobby.Instance.EnterSpecialEventScreen();

        EventManager.Instance.QueueEvent(new EventInfo_I(EventId.ShowFullScreenLoading, ErrorConstants.WAIT_NEXT));

    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
