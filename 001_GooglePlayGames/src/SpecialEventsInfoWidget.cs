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
    
    public void SetupSpecialEventsInfoWidget(string title_string_ID, string desc_string_ID, DateTime eventEndDate) {
    }
    /// <summary>
    /// Unity runs this on the physics timestep, so it can fire zero or several times in one
    /// rendered frame.
    /// </summary>
    private void FixedUpdate() {
    }
    private void ServerTimeSuccess(DateTime currentServerTime) {
    }
    private void ServerTimeFail() {
    }
    private void OnPause(bool pause) {
    }
    /// <summary>
    /// Unity calls this when the app gains or loses focus. focusStatus is true on gaining it.
    /// </summary>
    private void OnApplicationFocus(bool focusStatus) {
    }
}
