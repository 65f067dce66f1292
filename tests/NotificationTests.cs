using UnityEngine;
using Xunit;

public class NotificationTests : StandInTest
{
	[Fact]
	public void AQueuedProgressNotificationGivesWayToTheMissionsCompletionWhichShowsOnce()
	{
		StartGame();
		GameObject manager = (GameObject)Object.Instantiate(Resources.Load("NotificationManager"));
		TextMeshPlus challengeTitle = manager.transform.Find("challengeTitle").GetComponent<TextMeshPlus>();
		int shown = 0;
		F_Event.RegisterEventListener(NotificationManager.NOTIFICATION_COMPLETED_DISPLAYED, delegate(EventParamsInfo epi)
		{
			Assert.Equal("mission_coins", epi.value);
			shown++;
		});

		// The progress notification is scheduled; the completion of the same mission, before it shows, takes its place.
		F_Event.DispatchEvent(GeneralMissionManager.GENERAL_MISSION_PROGRESS, "mission_coins");
		F_Event.DispatchEvent(GeneralMissionManager.GENERAL_MISSION_COMPLETED, "mission_coins");
		StandInLoop.RunFrame();
		Assert.Equal("Challenge complete!", challengeTitle.text);
		StandInLoop.RunFrames(2);

		Assert.Equal("Challenge complete!", challengeTitle.text);
		Assert.Equal(1, shown);
		Assert.False(manager.transform.Find("challengePopup").gameObject.activeSelf);
	}
}
