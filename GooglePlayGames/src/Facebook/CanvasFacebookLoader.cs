/*
 * Empty subclass of FB.RemoteFacebookLoader; adds nothing of its own.
 */
using UnityEngine;

namespace Facebook
{
    public class CanvasFacebookLoader : FB.RemoteFacebookLoader
    {
    }
}
