using System.Collections.Generic;

/// <summary>
/// What the half-size Facebook share dialog posts: the Facebook text, the default message, the
/// values put into the message, and the call that takes and shares the screenshot.
/// </summary>
public class FBHalfSheetParams
{
	public string facebookText;
	public string defaultTextMessage;
	public List<object> messageParams;
	public System.Action<string> screenshotCaller;
}
