using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a mission's comic from Resources (Comics/ and the mission's id) and hands it to the
/// callback on the next frame.
/// </summary>
public static class CoComicLoader
{
	public static IEnumerator LoadComic(string missionID, ComicLoader.comicLoadedCallback callback)
	{
		GameObject comic = Resources.Load("Comics/" + missionID) as GameObject;
		yield return null;
		callback(comic);
	}
}
