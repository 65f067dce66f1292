using System;
using Xunit;

public class DailyChallengeTests : StandInTest
{
	[Fact]
	public void AWonDayMovesTheStreakOnAndAMissedDayStartsItAgain()
	{
		StartGame();
		DailyChallengeManager daily = DailyChallengeManager.Instance;
		PlayerInfo player = PlayerInfo.Instance;
		int coins = player.coinBalance;

		// The first race of the first day, won: day one's first place pays 100 coins.
		EventManager.Instance.PostEvent(GameManager.RACE_START);
		Assert.Equal(0, player.dailyChallengeLevel);
		EventManager.Instance.PostEvent(HighScore_FinishLine.FINISH_LINE_EVENT);
		daily.GiveReward();
		daily.GiveReward();
		Assert.Equal(coins + 100, player.coinBalance);

		// The day ends (its start time moved back stands for the time passing): the next race is
		// on the streak's second day.
		player.nextDailyChallengeStartDate = DateTime.Now.AddSeconds(-1);
		EventManager.Instance.PostEvent(GameManager.RACE_START);
		Assert.Equal(1, player.dailyChallengeLevel);
		EventManager.Instance.PostEvent(HighScore_FinishLine.FINISH_LINE_EVENT);

		// A whole day goes by with no race: the streak starts again from its first day.
		player.nextDailyChallengeStartDate = DateTime.Now.AddDays(-1).AddSeconds(-1);
		EventManager.Instance.PostEvent(GameManager.RACE_START);
		Assert.Equal(0, player.dailyChallengeLevel);
		Assert.Equal(0, player.completedDailyRaces);
	}
}
