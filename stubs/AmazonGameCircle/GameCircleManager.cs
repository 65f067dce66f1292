// Stand-in for Amazon GameCircle's event hub: the service never becomes ready, so no event is raised.
using System;

namespace AmazonGames
{
	public static class GameCircleManager
	{
		public static event Action onGameCircleReady;
		public static event Action<string> onGameCircleNotReady;
		public static event Action<string> onAchievementUpdateSucceeded;
		public static event Action<string, string> onAchievementUpdateFailed;
		public static event Action<string> onScoreSubmissionSucceeded;
		public static event Action<string, string> onScoreSubmissionFailed;
	}
}
