// Stand-in for Unity's immediate-mode GUI and GUILayout: nothing is shown; a button answers true
// when a press of its label was queued (StandInInput.GuiButton); fields return the values given.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return StandInInput.GuiPressed(text);
		}
	}

	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return StandInInput.GuiPressed(text);
		}

		public static string TextField(string text, params GUILayoutOption[] options)
		{
			return text;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			return value;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption MinWidth(float minWidth)
		{
			return new GUILayoutOption();
		}
	}

	public sealed class GUILayoutOption
	{
	}
}
