using UnityEngine;

public class ComicLoadingTest : BaseMonoBehaviour
{
    /// <summary>
    /// Unity builds MonoBehaviours itself, so this constructor is not a setup point.
    /// </summary>
    public ComicLoadingTest()
    {
    }

    void OnGUI()
    {
    }

    private void ComicLoaded(GameObject comic)
    {
    }
}
