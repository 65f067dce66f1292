using System;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using UnityEngine.SocialPlatforms;

// The Google Play Games plug-in from a caller's side: sign in through the platform's local user,
// report an achievement's progress and a score, and print what each answers. With the plug-in's
// debug logging on, the client's own lines show too; the client is the one PlayGamesClientFactory
// gives (DummyClient), so each answer is false.
public static class Program
{
	public static void Main()
	{
		Logger.DebugLogEnabled = true;
		PlayGamesPlatform platform = PlayGamesPlatform.Instance;

		platform.localUser.Authenticate(delegate(bool success) { Console.WriteLine("Signed in: " + success); });

		IAchievement achievement = platform.CreateAchievement();
		achievement.id = "first_race";
		achievement.percentCompleted = 100;
		achievement.ReportProgress(delegate(bool success) { Console.WriteLine("Achievement " + achievement.id + " reported: " + success); });

		IScore score = new PlayGamesScore();
		score.leaderboardID = "best_distance";
		score.value = 4200;
		score.ReportScore(delegate(bool success) { Console.WriteLine("Score " + score.value + " on " + score.leaderboardID + " reported: " + success); });
	}
}
