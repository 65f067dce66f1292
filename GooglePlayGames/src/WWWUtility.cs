using UnityEngine;

/// <summary>
/// Downloads asset bundles. There is no bundle cache in this build, so every request is downloaded
/// and the version is not needed.
/// </summary>
public static class WWWUtility
{
	public static WWW LoadFromCacheOrDownload(string url, int version)
	{
		return new WWW(url);
	}
}
