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
#if UNITY_IPHONE && !UNITY_EDITOR
        _LogEvent(eventName);
#endif
    }

    public void LogEventWithParameters (string eventName, Dictionary<string,string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
#if UNITY_IPHONE && !UNITY_EDITOR
        _LogEventWithParameters(eventName, JsonString);
#endif
    }

    public void LogTimedEvent (string eventName) {
#if UNITY_IPHONE && !UNITY_EDITOR
        _LogTimedEvent(eventName);
#endif
    }

    public void EndTimedEvent (string eventName) {
#if UNITY_IPHONE && !UNITY_EDITOR
        _EndTimedEvent(eventName);
#endif
    }

    public void LogTimedEventWithParameters (string eventName, Dictionary<string, string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
#if UNITY_IPHONE && !UNITY_EDITOR
        _LogTimedEventWithParameters(eventName, JsonString);
#endif
    }

    public void EndTimedEventWithParameters (string eventName, Dictionary<string, string> parameters) {
        string JsonString = TinyJSON.Json.Encode(parameters);
#if UNITY_IPHONE && !UNITY_EDITOR
        _EndTimedEventWithParameters(eventName, JsonString);
#endif
    }

    //User Methods
    public void SetGender (string gender) {
#if UNITY_IPHONE && !UNITY_EDITOR
        _SetGender(gender);
#endif
    }

    public void SetAge (int age) {
#if UNITY_IPHONE && !UNITY_EDITOR
        _SetAge(age);
#endif
    }
    #endregion
}
