/*
 * Empty subclass of FB.CompiledFacebookLoader; adds nothing of its own.
 */
using UnityEngine;

namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
    }
}
