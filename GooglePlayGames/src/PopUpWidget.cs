using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lines of text a pop-up shows, in order: AddText starts a line and SetText fills it. Fonts
/// and colours only concern drawing, which this build does not do.
/// </summary>
public class PopUpWidget
{
	public readonly List<string> lines = new List<string>();

	public PopUpWidget AddText()
	{
		lines.Add("");
		return this;
	}

	public void SetText(string text, Font font, Color color)
	{
		lines[lines.Count - 1] = text;
	}
}
