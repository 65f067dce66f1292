// Stand-in for the Facebook SDK's FB class: no network and no web page, so Graph requests answer with an error.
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
