using UnityEngine;

/// <summary>
/// The continue popup's countdown: its length, the overlay that fills as it runs out, and leaving
/// without continuing when it ends or the player quits; the pooled popup it may hold, and when the
/// player died.
/// </summary>
public partial class PopupGoContinue2
{
	private SmartPoolItem loadedPopup;
	private float deathTime;

	private void SetTimeout(int seconds)
	{
		barTimeout = seconds;
	}

	/// <summary>
	/// Shows the overlay for the share of the countdown gone, in TIMER_OVERLAY_DIVISION_COUNT steps.
	/// </summary>
	private void SetTimerOverlay(float progress)
	{
		timerOverlay.SetSprite(string.Format(TIMER_OVERLAY_SPRITE_FORMAT, (int)(progress * TIMER_OVERLAY_DIVISION_COUNT)));
	}

	private void ExitContinue(F_Button button)
	{
		ExitContinue();
	}

	private void ExitContinue()
	{
		ExitPanel(new string[]{});
	}

	/// <summary>
	/// Nothing greys the screen behind the popup in this build.
	/// </summary>
	private void DismissGreyOverlay()
	{
	}
}
