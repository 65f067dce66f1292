using UnityEngine;

public class WebViewTest : MonoBehaviour
{
    /// <summary>
    /// Unity builds MonoBehaviours itself, so this constructor is not a setup point.
    /// </summary>
    public WebViewTest()
    {
    }

    void OnGUI()
    {
    }
}
