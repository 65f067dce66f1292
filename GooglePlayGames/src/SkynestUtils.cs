using System.Runtime.InteropServices;

/// <summary>
/// This toolset provides some utilities for the native service configuration.
/// </summary>
public class SkynestUtils
{
    #region Non-Public Methods
    [DllImport("__Internal", EntryPoint = "_skynest_overwriteServiceConfiguration")]
    static extern private void _skynest_overwriteServiceConfiguration (string name, string url);
    #endregion

    /// <summary>
    /// This method overwrites the current default url for the specified services and overwrites them with the specified urls.
    /// Internally this shadows your old url iwth the new url adress.
    /// Note: Chaning the adresses even tough they already were created could cause unpredictable behaviour of the SDK use this with care!
    /// </summary>
    public static void OverwriteServiceConfiguration(string name, string url)
    {
        // The name and url go to native code unchanged; nothing here validates them.
        _skynest_overwriteServiceConfiguration(name, url);
    }
}
