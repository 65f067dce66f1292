// Stand-in for the Skynest SDK's asset download service: its error codes and handlers, and a text load that no
// asset server answers, so no handler is ever called.
using System.Collections.Generic;

public static class SkynestAssets
{
	public enum ErrorCode
	{
		NO_RESPONSE
	}

	public delegate void LoadSuccessHandler(Dictionary<string, string> files);
	public delegate void LoadErrorHandler(string[] files, ErrorCode errorCode);
	public delegate void LoadProgressHandler(Dictionary<string, string> downloaded, string[] loading, double totalToDownload, double nowDownloaded);

	public static void LoadText(string storePrefix, string[] files, LoadSuccessHandler onSuccess, LoadErrorHandler onError, LoadProgressHandler onProgress)
	{
	}
}
