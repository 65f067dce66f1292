/*
 * Static logger: d writes only after DebugLogEnabled has been set true, since the flag starts
 * false; w and e always write, as warning and error, with LOG_PREF prepended.
 */
using UnityEngine;

namespace GooglePlayGames.OurUtils {
    public class Logger {
        private static string LOG_PREF = null;
        private static bool debugLogEnabled;

        public static bool DebugLogEnabled {
            set {
                debugLogEnabled = value;
            }
        }

        public static void d(string msg) {
            if (debugLogEnabled) {
                Debug.Log(LOG_PREF + msg);
            }
        }

        public static void w(string msg) {
            Debug.LogWarning(LOG_PREF + msg);
        }

        public static void e(string msg) {
            Debug.LogError(LOG_PREF + msg);
        }
    }
}
