using System;
using Com.TalbeVel.Utils;
using UnityEngine;

internal class SpecialEventsInfoWidget : VerticalListWidget {
    private const string EVENT_ENABLED = "event_enabled";
    private const string EVENT_STATUS_ACTIVE = "event_active";
    private const string EVENT_STATUS_ENDED = "event_ended";
    private const string EVENT_STATUS_SERVER_ERROR = "event_server_error";
    [SerializeField]
    private LocalizableTextMeshPlus widgetTitleStringID;
    [SerializeField]
    private LocalizableTextMeshPlus widgetDescStringID;
    [SerializeField]
    private LocalizableTextMeshPlus widgetTimeLeftForEvent;
    /// <summary>
    /// Not serialized, so it starts false whenever the widget is created.
    /// </summary>
    private bool gotDateFromServer;
    /// <summary>
    /// When the event ends, and how far the device's clock is ahead of the server's.
    /// </summary>
    private DateTime eventEndDate;
    private TimeSpan serverTimeDelta;
    
    public void SetupSpecialEventsInfoWidget(string title_string_ID, string desc_string_ID, DateTime eventEndDate) {
        widgetTitleStringID.SetTerm(title_string_ID);
        widgetDescStringID.SetTerm(desc_string_ID);
        this.eventEndDate = eventEndDate;
        gotDateFromServer = false;
        widgetTimeLeftForEvent.SetTerm(EVENT_ENABLED);
        SingletonManager<LeaderboardManager>.Instance.GetServerTime(ServerTimeSuccess, ServerTimeFail);
    }
    /// <summary>
    /// Unity runs this on the physics timestep, so it can fire zero or several times in one
    /// rendered frame.
    /// </summary>
    private void FixedUpdate() {
        // The time left counts on the server's clock, once it is known.
        if (!gotDateFromServer) {
            return;
        }
        TimeSpan timeLeft = eventEndDate - (DateTime.UtcNow - serverTimeDelta);
        if (timeLeft > TimeSpan.Zero) {
            widgetTimeLeftForEvent.text = FormattingUtils.GetAbbreviatedTimeString(timeLeft);
        } else {
            gotDateFromServer = false;
            widgetTimeLeftForEvent.SetTerm(EVENT_STATUS_ENDED);
        }
    }
    private void ServerTimeSuccess(DateTime currentServerTime) {
        serverTimeDelta = DateTime.UtcNow - currentServerTime;
        gotDateFromServer = true;
        FixedUpdate();
    }
    private void ServerTimeFail() {
        gotDateFromServer = false;
        widgetTimeLeftForEvent.SetTerm(EVENT_STATUS_SERVER_ERROR);
    }
    /// <summary>
    /// The clock may have moved while the game was away, so the server's time is asked again on
    /// coming back.
    /// </summary>
    private void OnPause(bool pause) {
        if (!pause) {
            SingletonManager<LeaderboardManager>.Instance.GetServerTime(ServerTimeSuccess, ServerTimeFail);
        }
    }
    /// <summary>
    /// Unity calls this when the app gains or loses focus. focusStatus is true on gaining it.
    /// </summary>
    private void OnApplicationFocus(bool focusStatus) {
        OnPause(!focusStatus);
    }
}
