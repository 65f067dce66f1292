/*
 * Sends messages to Unity's console through an optional formatter and an optional key filter, both
 * kept as shared static state set by SetFilterParameters.
 */
using UnityEngine;

namespace FathomUtils
{
    public static class DebugLogger
    {
        private static ILogFilter filter;
        private static ILogFormatter formatter;

        /// <summary>
        /// Either argument may be null: a null filter shows every key, and a null formatter leaves
        /// text unchanged.
        /// </summary>
        public static void SetFilterParameters(ILogFilter toFilter, ILogFormatter toPrefix)
        {
            filter = toFilter;
            formatter = toPrefix;
        }

        public static void Log(object message, string key)
        {
            var text = message.ToString();
            if (formatter != null)
            {
                text = formatter.FormatText(key, message.ToString());
            }
            // Formatting happens before this check, so the formatter runs even for keys that are
            // then hidden.
            if (filter == null || filter.CanDisplay(key))
            {
                Debug.Log(text);
            }
        }

        public static void LogError(object message, string key)
        {
            var text = message.ToString();
            if (formatter != null)
            {
                text = formatter.FormatText(key, message.ToString());
            }
            if (filter == null || filter.CanDisplay(key))
            {
                Debug.LogError(text);
            }
        }
    }
}
