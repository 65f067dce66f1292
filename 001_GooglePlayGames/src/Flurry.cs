using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class Flurry : SingletonManager<Flurry> {

    [SerializeField]
    string FlurryAppID;

    #region Required Function Definitions
    // Framework Methods
    [DllImport("__Internal")]
    private static extern void _FlurryInit (string appID);
    //Standard Event Methods
    [DllImport("__Internal")]
    private static extern void _LogEvent (string eventName);
    [DllImport("__Internal")]
    private static extern void _LogEventWithParameters (string eventName, string parameters);
    [DllImport("__Internal")]
    private static extern void _LogTimedEvent (string eventName);
    [DllImport("__Internal")]
    private static extern void _EndTimedEvent (string eventName);
    [DllImport("__Internal")]
    private static extern void _LogTimedEventWithParameters (string eventName, string parameters);
    [DllImport("__Internal")]
    private static extern void _EndTimedEventWithParameters (string eventNAme, string parameters);
    //User Methods
    [DllImport("__Internal")]
    private static extern void _SetGender (string gender);
    [DllImport("__Internal")]
    private static extern void _SetAge (int age);
    #endregion

    protected override void Start ()
    {
#if UNITY_IPHONE && !UNITY_EDITOR
        _FlurryInit(FlurryAppID);
#endif
    }

    #region Helper Methods
    //Standard Event Methods
    public void LogEvent (string eventName) {
        _LogEvent(eventName);
    }

    public void LogEventWithParameters (string eventName, Dictionary<string,string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
        _LogEventWithParameters(eventName, JsonString);
    }

    public void LogTimedEvent (string eventName) {
        _LogTimedEvent(eventName);
    }

    public void EndTimedEvent (string eventName) {
        _EndTimedEvent(eventName);
    }

    public void LogTimedEventWithParameters (string eventName, Dictionary<string, string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
        _LogTimedEventWithParameters(eventName, JsonString);
    }

    public void EndTimedEventWithParameters (string eventName, Dictionary<string, string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
        _EndTimedEventWithParameters(eventName, JsonString);
    }

    //User Methods
    public void SetGender (string gender) {
        _SetGender(gender);
    }

    public void SetAge (int age) {
        _SetAge(age);
    }
    #endregion
}
