/*
 * A test button asks ComicLoader for one comic. When the comic arrives through the callback, its
 * name is logged and a copy is instantiated.
 */
using UnityEngine;

public class ComicLoadingTest : BaseMonoBehaviour
{
    public ComicLoadingTest()
    {
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(10, 10, 150, 50), "Load comic"))
        {
            ComicLoader.LoadComic("Billy", "1", ComicLoaded);
        }
    }

    private void ComicLoaded(GameObject comic)
    {
        Debug.Log("Comic loaded: " + comic.name);
        Instantiate(comic);
    }
}
