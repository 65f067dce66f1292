// Stand-in for the Facebook SDK's FB class: no network and no web page, so Graph requests and dialogs answer with
// an error; init answers at once, and nobody is ever logged in.
using System;
using UnityEngine;

public static class FB
{
	private const string NOT_AVAILABLE = "Facebook is not available: no network";

	// Answers at once with an error result: no Graph request leaves the machine.
	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback)
	{
		callback(new FBResult(NOT_AVAILABLE));
	}

	public static void API(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback, WWWForm formData)
	{
		API(query, method, callback);
	}

	// Nobody is logged in: the login is refused.
	public static bool IsLoggedIn
	{
		get { return false; }
	}

	// The SDK starts at once; the game stays shown, as no login page opens.
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null)
	{
		onInitComplete();
	}

	// The login page cannot be reached: the callback hears an error and nobody is logged in.
	public static void Login(string scope = "", Facebook.FacebookDelegate callback = null)
	{
		if (callback != null)
			callback(new FBResult(NOT_AVAILABLE));
	}

	public static void Logout()
	{
	}

	// The feed, request and deep link dialogs cannot open: each answers with an error.
	public static void Feed(
		string toId = "",
		string link = "",
		string linkName = "",
		string linkCaption = "",
		string linkDescription = "",
		string picture = "",
		string mediaSource = "",
		Facebook.FacebookDelegate callback = null)
	{
		if (callback != null)
			callback(new FBResult(NOT_AVAILABLE));
	}

	public static void AppRequest(string message, string[] to = null, string title = "", Facebook.FacebookDelegate callback = null)
	{
		if (callback != null)
			callback(new FBResult(NOT_AVAILABLE));
	}

	public static void GetDeepLink(Facebook.FacebookDelegate callback)
	{
		callback(new FBResult(NOT_AVAILABLE));
	}

	// There is no web page to run the method in, so nothing runs and the callback is never called.
	public static void CallJSMethod(string callbackId, string method, params object[] args)
	{
	}

	public static class CallbackManager
	{
		private static int nextId = 0;

		// Returns the id that CallJSMethod passes along; the page would answer under it.
		public static string AddAsyncCallback(Action<string> callback)
		{
			nextId++;
			return nextId.ToString();
		}
	}

	// Base of the platform loaders (Android, iOS, editor): nothing to load here.
	public class CompiledFacebookLoader : MonoBehaviour
	{
	}

	// Base of the web canvas loader: nothing to load here.
	public class RemoteFacebookLoader : MonoBehaviour
	{
	}
}
