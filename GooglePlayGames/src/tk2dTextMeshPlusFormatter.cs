using UnityEngine;

/// <summary>
/// Shows its object's TextMeshPlus text through a format string, {0} standing for the text, after
/// each frame's updates, so the format decides what shows whenever the text is set: a format
/// without {0} shows only itself. Until a format is set the text shows as TextMeshPlus left it.
/// </summary>
[RequireComponent(typeof(TextMeshPlus))]
public class tk2dTextMeshPlusFormatter : MonoBehaviour
{
	private string formatString;

	public void SetFormatString(string format)
	{
		formatString = format;
	}

	private void LateUpdate()
	{
		TextMesh textMesh = GetComponent<TextMesh>();
		if (formatString != null && textMesh != null)
		{
			textMesh.text = string.Format(formatString, GetComponent<TextMeshPlus>().text);
		}
	}
}
