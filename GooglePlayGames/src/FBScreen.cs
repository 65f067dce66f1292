/*
 * Sends web player screen requests through FB.CallJSMethod, each with an async callback registered
 * on FB.CallbackManager that applies the change on the Unity side when that callback runs.
 * SetResolution and SetAspectRatio turn Layout options into a string of bracketed entries appended
 * to the call's arguments; the nested Layout subclasses carry no behaviour and are matched by
 * exact type. A resolution request runs Screen.SetResolution in its callback, and the first
 * aspect-ratio callback follows up with one SetResolution at the current screen size.
 */
using UnityEngine;
using System.Collections;

public class FBScreen {
	public class Layout{
        public class OptionLeft : Layout{ public float Amount; }
        public class OptionTop : Layout{ public float Amount; }
        public class OptionCenterHorizontal : Layout{}
        public class OptionCenterVertical : Layout{}
    }

    /// <summary>
    /// Set by the first SetAspectRatio callback and never cleared, so only that first callback
    /// calls SetResolution.
    /// </summary>
    private static bool resizable = false;

	//Sets the height and width of the Unity3D player and resizes the rendering resolution of the web canvas.
    public static bool FullScreen{
        set{
            // Screen.fullScreen changes only when this registered callback is invoked, not at the
            // moment the property is set.
            FB.CallJSMethod(FB.CallbackManager.AddAsyncCallback(delegate(string args) {
                Screen.fullScreen = value;
            }), "FbScreenSetFullScreen", value);
        }
    }

    public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate = 0, params Layout[] layoutParams)
    {
        string args = "";
        if (layoutParams.Length > 0)
        {
            // The string starts with ",[]" and gains one entry per recognised option; an
            // OptionLeft of 10 plus OptionCenterVertical gives
            // ",[],['OptionLeft',10],['OptionCenterVertical',true]".
            args = ",[]";
            foreach (Layout l in layoutParams)
            {
                // Exact type checks, so a plain Layout or a further subclass of an option type
                // adds nothing.
                if (l.GetType() == typeof(Layout.OptionLeft))
                {
                    args += ",['OptionLeft'," + ((Layout.OptionLeft)l).Amount + "]";
                }
                if (l.GetType() == typeof(Layout.OptionTop))
                {
                    args += ",['OptionTop'," + ((Layout.OptionTop)l).Amount + "]";
                }
                if (l.GetType() == typeof(Layout.OptionCenterVertical))
                {
                    args += ",['OptionCenterVertical',true]";
                }
                if (l.GetType() == typeof(Layout.OptionCenterHorizontal))
                {
                    args += ",['OptionCenterHorizontal',true]";
                }
            }
        }
        
        // Resizes on the Unity side only in the callback; with no layout options the last argument
        // is ",0" instead of the option list.
        FB.CallJSMethod(FB.CallbackManager.AddAsyncCallback(delegate(string cbargs){
            Screen.SetResolution(width, height, fullscreen, preferredRefreshRate);
        }), "FbScreenSetResolution", width, height, fullscreen, preferredRefreshRate, args != "" ? args : ",0");
    }

    //Resizes the unity player's canvas in order to maintain the content ratio.
    //If the smallest dimension is width, the height of the canvas is resized and if height is the smallests dimension, then the width is resized instead.
    public static void SetAspectRatio(int width, int height, params Layout[] layoutParams){
        string args = "";
        if (layoutParams.Length > 0){
            args = ",[]";
            foreach (Layout l in layoutParams)
            {
                if (l.GetType() == typeof(Layout.OptionLeft)){
                    args += ",['OptionLeft'," + ((Layout.OptionLeft)l).Amount + "]";
                }
                if (l.GetType() == typeof(Layout.OptionTop)){
                    args += ",['OptionTop'," + ((Layout.OptionTop)l).Amount + "]";
                }
                if (l.GetType() == typeof(Layout.OptionCenterVertical)){
                    args += ",['OptionCenterVertical',true]";
                }
                if (l.GetType() == typeof(Layout.OptionCenterHorizontal)){
                    args += ",['OptionCenterHorizontal',true]";
                }
            }
        }
        FB.CallJSMethod(FB.CallbackManager.AddAsyncCallback(delegate(string cbargs) {
			if(!resizable){
				resizable = true;
				// Uses the current screen size, the system refresh rate and the same layout
				// options, not the width and height passed in.
				SetResolution(Screen.width, Screen.height, Screen.fullScreen, SystemInfo.refreshRate, layoutParams);
			}

        }), "FbScreenSetAspectRatio", width, height, args != "" ? args : ",0");
    }

    //Changes the CSS of the embed code, letting you scale the player
    public static void SetUnityPlayerEmbedCSS(string key, string value){
        FB.CallJSMethod(FB.CallbackManager.AddAsyncCallback(delegate(string args) {
        }), "FbScreenSetUnityPlayerEmbedCSS", key, value); 
    }

    private static void SetLayout(System.Collections.Generic.IEnumerable<Layout> parameters){
        foreach (Layout param in parameters)
        {
            if (param.GetType() == typeof(Layout.OptionLeft))
            {
            }
            else if (param.GetType() == typeof(Layout.OptionTop))
            {
            }
            else if (param.GetType() == typeof(Layout.OptionCenterVertical))
            {
            }
            else if (param.GetType() == typeof(Layout.OptionCenterHorizontal))
            {
            }
        }
    }
}
