/*
 * Starts loading a comic on the coroutine runner. The overload taking a character and comic number
 * first turns them into a mission id, and the callback receives the loaded GameObject.
 */
using UnityEngine;

public class ComicLoader {
    private const string COMIC_PATH_FORMAT = "file://{0}/Comics/{1}/{2}.unity3d";

    public delegate void comicLoadedCallback(GameObject comic);

    public static void LoadComic(string character, string comicNumber, comicLoadedCallback callback) {
        string missionID = MissionInfo.GenerateID(character, comicNumber);
        LoadComic(missionID, callback);
    }

    public static void LoadComic(string missionID, comicLoadedCallback callback) {
        F_Coroutine.Start(CoComicLoader.LoadComic(missionID, callback));
    }
}
