using System;
using FathomUtils;

// The FathomUtils logger from a caller's side: a filter that shows one key, a formatter that puts
// the key before the text, and two messages under two keys: the first shows formatted, the second
// is filtered out.
public static class Program
{
	private class KeyFilter : ILogFilter
	{
		public bool CanDisplay(string key)
		{
			return key == "Race";
		}
	}

	private class KeyFormatter : ILogFormatter
	{
		public string FormatText(string key, string textInput)
		{
			return "[" + key + "] " + textInput;
		}
	}

	public static void Main()
	{
		DebugLogger.SetFilterParameters(new KeyFilter(), new KeyFormatter());
		DebugLogger.Log("The race started", "Race");
		DebugLogger.Log("The shop opened", "Shop");
	}
}
