/*
 * Captures console output, installs a filter passing only the key "shown" and a formatter that
 * prefixes the bracketed key, then checks that Log and LogError print formatted shown lines and
 * drop hidden ones.
 */
using System;
using System.IO;
using FathomUtils;
using Xunit;

public class FathomUtilsTests
{
	private class KeyFilter : ILogFilter
	{
		public bool CanDisplay(string key)
		{
			return key == "shown";
		}
	}

	private class KeyFormatter : ILogFormatter
	{
		public string FormatText(string key, string textInput)
		{
			return "[" + key + "] " + textInput;
		}
	}

	[Fact]
	public void LoggerFormatsShownKeysAndHidesTheRest()
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			DebugLogger.SetFilterParameters(new KeyFilter(), new KeyFormatter());
			DebugLogger.Log("first", "shown");
			DebugLogger.Log("second", "hidden");
			DebugLogger.LogError("third", "shown");
		}
		finally
		{
			// Runs even if a log call throws, so later tests get neither the filter nor the
			// captured console.
			DebugLogger.SetFilterParameters(null, null);
			Console.SetOut(console);
		}
		string text = output.ToString();
		Assert.Contains("[shown] first", text);
		Assert.DoesNotContain("second", text);
		Assert.Contains("[shown] third", text);
	}
}
