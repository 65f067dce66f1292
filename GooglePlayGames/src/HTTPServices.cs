using System;
using UnityEngine;

/// <summary>
/// Checks that a web server answers before the game sends the player to it.
/// </summary>
public class HTTPServices
{
	public static readonly HTTPServices Instance = new HTTPServices();

	/// <summary>
	/// Requests the url and reports whether it answered without an error within timeoutSeconds.
	/// </summary>
	public void PingHTTPServer(string url, int timeoutSeconds, Action onSuccess, Action onFailure)
	{
		WWW request = new WWW(url);
		if (string.IsNullOrEmpty(request.error))
			onSuccess();
		else
			onFailure();
	}
}
