using UnityEngine;

namespace M8
{
	/// <summary>
	/// The menus' sound cues: a menu selection, and a touch starting on an object (null when it
	/// ends). This build plays no sound, so a cue does nothing.
	/// </summary>
	public static class SS
	{
		public static void UI_MENU_NAV_SELECT()
		{
		}

		public static void INPUT_TOUCH(GameObject touched)
		{
		}
	}
}
