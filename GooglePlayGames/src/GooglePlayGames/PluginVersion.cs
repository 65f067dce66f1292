/*
 * Plugin version constants, as an integer and a string, plus a long minimum version code.
 */
using GooglePlayGames.OurUtils;

namespace GooglePlayGames {
    public class PluginVersion {
        public const int VersionInt = 2304;
        public const string VersionString = "0.9.00";
        public const long MinGmsCoreVersionCode = 4234030L;
    }
}
