using System;

/// <summary>
/// The timing of the tutorials: when the wait before the third world drum tutorial last started.
/// </summary>
public class TutorialState
{
	private DateTime worldDrum3Timestamp;

	public void ResetWorldDrum3Timestamp()
	{
		worldDrum3Timestamp = TimeUtil.GMTTime;
	}
}
