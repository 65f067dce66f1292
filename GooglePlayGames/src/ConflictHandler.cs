using UnityEngine;
#if UNITY_IPHONE
using System.Runtime.InteropServices;
#endif

#if	UNITY_IPHONE
using FathomSocial;
#endif


public class ConflictHandler 
{
	private static bool hasDisplayedConflict = false;
	private static bool isInConflict = false;
	
	#if ((UNITY_IPHONE || UNITY_ANDROID)  && !UNITY_EDITOR) || ( UNITY_EDITOR && TEST_CLOUD_SIM)
	private static string iCloudJson = null;
	#endif
	
	public delegate void PersistentDataConflictDelegate(string jsonData);
	static PersistentDataConflictDelegate persistentDataConflictCallback;
	
	#if	UNITY_IPHONE
	[DllImport("__Internal")]
	private static extern void _OverwriteWithLocal();
	
	[DllImport("__Internal")]
	private static extern void _OverwriteWithUbiquitous(string iCloudJson);
	#endif

	#if (UNITY_IPHONE || UNITY_ANDROID) && !UNITY_EDITOR || ( UNITY_EDITOR && TEST_CLOUD_SIM)
	
	[MonoPInvokeCallbackAttribute(typeof(PersistentDataConflictDelegate))]
	public static void PersistentDataConflict (string jsonData)
	{
		F_EventManager.SendEvent("persistentDataConflictDetected", new EventParamsInfo().SetParam("jsonData", jsonData));
	}
	#endif
}
