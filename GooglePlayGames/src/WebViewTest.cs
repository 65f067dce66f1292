/*
 * Test buttons for WebViewer. One opens a page, one opens it in the lower half of the screen (top
 * edge at half the screen height, full width), and one closes it.
 */
using UnityEngine;

public class WebViewTest : MonoBehaviour
{
    public WebViewTest()
    {
    }

    void OnGUI()
    {
        if (GUILayout.Button("Open"))
        {
            WebViewer.OpenWebView("http://www.game.example");
        }
        if (GUILayout.Button("Open in the lower half"))
        {
            WebViewer.OpenWebViewWithBounds("http://www.game.example", 0, Screen.height / 2, Screen.width, Screen.height / 2);
        }
        if (GUILayout.Button("Close"))
        {
            WebViewer.CloseWebView();
        }
    }
}
