using UnityEngine;
using Xunit;

public class NotificationTests : StandInTest
{
	[Fact]
	public void CoinsShowTheMissionsProgressThenItsCompletionOnce()
	{
		StartGame();
		NotificationManager manager = (NotificationManager)Object.FindObjectOfType(typeof(NotificationManager));
		TextMeshPlus challengeTitle = manager.transform.Find("challengeTitle").GetComponent<TextMeshPlus>();
		int shown = 0;
		F_Event.RegisterEventListener(NotificationManager.NOTIFICATION_COMPLETED_DISPLAYED, delegate(EventParamsInfo epi)
		{
			Assert.Equal("collect_coins_10", epi.value);
			shown++;
		});

		// Coins short of the shipped mission's ten show its progress.
		for (int i = 0; i < 4; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		StandInLoop.RunFrame();
		Assert.Equal("Challenge progress", challengeTitle.text);
		Assert.Equal(0, shown);

		// The progress queued by the next coins gives way to the completion, which shows once; later coins show nothing.
		for (int i = 0; i < 8; i++)
			F_EventManager.SendEvent(Collectible.COIN_VALUE_COLLECTED_IN_GAMEPLAY);
		StandInLoop.RunFrames(3);
		Assert.Equal("Challenge complete!", challengeTitle.text);
		Assert.Equal(1, shown);
		Assert.False(manager.transform.Find("challengePopup").gameObject.activeSelf);
	}
}
