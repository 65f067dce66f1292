/*
 * Opens, sizes and closes a web view. On iPhone each call goes to a native function. Elsewhere,
 * opening falls back to Application.OpenURL, which hands the link to the system, while setting
 * bounds and closing do nothing.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class WebViewer
{
    /// <summary>
    /// These __Internal imports bind to native functions linked into the app, and they are called
    /// only when running on iPhone.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _SetViewBounds(float x, float y, float width, float height);

    [DllImport("__Internal")]
    private static extern void _OpenWebView(string url);

    [DllImport("__Internal")]
    private static extern void _OpenWebViewWithBounds(string url, float x, float y, float width, float height);

    [DllImport("__Internal")]
    private static extern void _CloseWebView();

    public static void OpenWebView(string url)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OpenWebView(url);
        }
        else
        {
            Application.OpenURL(url);
        }
    }

    public static void SetViewBounds(float x, float y, float width, float height)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _SetViewBounds(x, y, width, height);
        }
    }


    /// <summary>
    /// Off iPhone the bounds are ignored and the URL opens just as in OpenWebView.
    /// </summary>
    public static void OpenWebViewWithBounds(string url, float x, float y, float width, float height)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _OpenWebViewWithBounds(url, x, y, width, height);
        }
        else
        {
            Application.OpenURL(url);
        }
    }

    public static void CloseWebView()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _CloseWebView();
    }
}
