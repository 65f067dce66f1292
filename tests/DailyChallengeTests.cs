using System;
using Xunit;

public class DailyChallengeTests : StandInTest
{
	[Fact]
	public void AFinishedRaceWinsTheDayOnceAndAMissedDayStartsTheStreakAgain()
	{
		RaceFromThePreGamePopup();
		PlayerInfo player = PlayerInfo.Instance;
		Assert.Equal(0, player.dailyChallengeLevel);

		// The first race of the first day, finished: it is won, and day one's first place pays 100
		// coins, once.
		SummaryScreen summary = FinishRace();
		Assert.Equal(1, player.completedDailyRaces);
		Assert.Equal(1f, player.PlayerStats.GetStat("races_won"));
		int coins = player.coinBalance;
		DailyChallengeManager.Instance.GiveReward();
		DailyChallengeManager.Instance.GiveReward();
		Assert.Equal(coins + 100, player.coinBalance);

		// The next race that day is won too, but it doesn't move the streak.
		Replay(summary);
		summary = FinishRace();
		Assert.Equal(1, player.completedDailyRaces);
		Assert.Equal(2f, player.PlayerStats.GetStat("races_won"));

		// The day ends (its start time moved back stands for the time passing): the next race is
		// on the streak's second day.
		player.nextDailyChallengeStartDate = DateTime.Now.AddSeconds(-1);
		Replay(summary);
		Assert.Equal(1, player.dailyChallengeLevel);

		// A whole day goes by with no race won: the streak starts again from its first day.
		player.nextDailyChallengeStartDate = DateTime.Now.AddDays(-1).AddSeconds(-1);
		summary = FinishRace();
		Replay(summary);
		Assert.Equal(0, player.dailyChallengeLevel);
		Assert.Equal(0, player.completedDailyRaces);
	}
}
