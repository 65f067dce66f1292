using UnityEngine;

public class PersistentDataSerialization {

    #region iCloud Support

    private const string STATICUTILS_OBJECTNAME = "StaticUtils";

    private const bool USE_REMOTE_DATA_FOR_CONFLICT_RESOLUTION = false;

	[System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_SetUpiCloud")]
	private static extern void _SetUpiCloud(InitCallbackDelegate initCallback, ConflictHandler.PersistentDataConflictDelegate conflictCallback);

	[System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_SetInt")]
    private static extern void _SetInt(string key, int valueToSet);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_GetInt")]
    private static extern int _GetInt(string key);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_SetFloat")]
    private static extern void _SetFloat(string key, double valueToSet);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_GetFloat")]
    private static extern double _GetFloat(string key);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_SetString")]
    private static extern void _SetString(string key, string valueToSet);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_GetString")]
    private static extern string _GetString(string key);

    [System.Runtime.InteropServices.DllImport("__Internal", EntryPoint="_GetAvailability")]
    private static extern bool _GetAvailability();

    public delegate void InitCallbackDelegate(bool available);

    private static InitCallbackDelegate initCallbackDelegate = null;

    private static bool gotAvailability = false;
    private static bool available = false;

    private static bool initComplete = false;
    #endregion iCloud Support

    public static void Init () {
        PersistentDataSerialization.initCallbackDelegate = PersistentDataSerialization.InitCallback;
#if UNITY_IPHONE && !UNITY_EDITOR
		PersistentDataSerialization._SetUpiCloud(PersistentDataSerialization.initCallbackDelegate, ConflictHandler.ResolveGameConflict);
#else
		gotAvailability = true;
		available = false;
		initComplete = false;
#endif
	}

	[AOT.MonoPInvokeCallback(typeof(InitCallbackDelegate))]
	public static void InitCallback(bool _available) {
		available = _available;
		gotAvailability = true;
		initComplete = false;
	}

	public static void SetInt (string key, int valueToSet) {
#if UNITY_IPHONE && !UNITY_EDITOR
		_SetInt(key, valueToSet);
#endif
	}

    public static void SetFloat (string key, float valueToSet) {
#if UNITY_IPHONE && !UNITY_EDITOR
		_SetFloat(key, valueToSet);
#endif
	}

    public static void SetString (string key, string valueToSet) {
#if UNITY_IPHONE && !UNITY_EDITOR
		_SetString(key, valueToSet);
#endif
	}

    public static void SetRawString (string key, string valueToSet) {
#if UNITY_IPHONE && !UNITY_EDITOR
		// The string is already encrypted, we don't need to encrypt it here
		_SetString(key, valueToSet);
#endif
	}

    public static void Save () {
#if !UNITY_IPHONE || UNITY_EDITOR
        PlayerSettingsUtility.SaveToDisk();
#endif
    }
}
