// Stand-in for the App42 (ShepHertz) SDK's game and score board services, keeping every score in memory (no network).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.util;

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class App42GameService
	{
		public static App42GameService newInstance()
		{
			return new App42GameService();
		}

		// Every game name is known, as if made on the dashboard; the last score is the game's latest, or null.
		public void GetAllGamesByName(string gameName, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () =>
			{
				Score last = ScoreStore.Last(gameName);
				return new GameResponse(new Game(gameName, new List<Rank>()), last == null ? null : new Scores(last));
			});
		}

		// Saved to the game, on no leaderboard.
		public void SaveUserScore(string gameName, string userName, double score, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () => new Scores(ScoreStore.Put(gameName, null, userName, score)));
		}

		// The user's score on the leaderboard: made, or replaced when there is one.
		public void AddUserScore(string gameName, string userName, string leaderboard, double score, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () => new Scores(ScoreStore.Put(gameName, leaderboard, userName, score)));
		}

		public void UpdateUserScoreList(string gameName, string userName, string leaderboard, double score, DataCollection data, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () => new Scores(ScoreStore.Put(gameName, leaderboard, userName, score)));
		}

		public void GetLeaderboardByGamenameTopper(string gameName, string leaderboard, int max, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () => Ranked(gameName, ScoreStore.Board(gameName, leaderboard).Take(max).ToList()));
		}

		public void GetLeaderboardByGamenameForUser(string gameName, string leaderboard, string userName, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () =>
			{
				List<Score> board = ScoreStore.Board(gameName, leaderboard);
				int place = board.FindIndex(s => s.userName == userName);
				if (place < 0)
					throw new App42NotFoundException("No score of user '" + userName + "' on leaderboard '" + leaderboard + "'");
				// The user's own rank counts from 0 (the game adds 1).
				return new Game(gameName, new List<Rank> { new Rank(board[place], place) });
			});
		}

		// Only the given users, ranked among themselves.
		public void GetLeaderboardByGamenameUsersWithSorting(string gameName, string leaderboard, int offset, int max, App42CallBack callBack, string[] userNames)
		{
			App42Answer.Send(callBack, () =>
			{
				List<Score> board = ScoreStore.Board(gameName, leaderboard).Where(s => userNames.Contains(s.userName)).ToList();
				List<Rank> ranks = new List<Rank>();
				for (int i = offset; i < board.Count && ranks.Count < max; i++)
					ranks.Add(new Rank(board[i], i + 1));
				if (ranks.Count == 0)
					throw new App42NotFoundException("No scores of these users on leaderboard '" + leaderboard + "'");
				return new Game(gameName, ranks);
			});
		}

		// Places count from 1, best score first.
		private static Game Ranked(string gameName, List<Score> board)
		{
			if (board.Count == 0)
				throw new App42NotFoundException("No scores on this leaderboard of game '" + gameName + "'");
			List<Rank> ranks = new List<Rank>();
			for (int i = 0; i < board.Count; i++)
				ranks.Add(new Rank(board[i], i + 1));
			return new Game(gameName, ranks);
		}
	}

	public class ScoreBoardService
	{
		public void GetScoresByUserAndLeaderBoard(string userName, string leaderboard, App42CallBack callBack)
		{
			App42Answer.Send(callBack, () =>
			{
				List<Score> scores = ScoreStore.OfUser(userName, leaderboard);
				if (scores.Count == 0)
					throw new App42NotFoundException("No score of user '" + userName + "' on leaderboard '" + leaderboard + "'");
				return new Scores(scores[0].gameName, userName, scores);
			});
		}
	}

	// The scores of this process, shared by every service instance.
	internal static class ScoreStore
	{
		private static readonly List<Score> scores = new List<Score>();

		// A leaderboard keeps one score a user; scores saved without a leaderboard are all kept.
		internal static Score Put(string gameName, string leaderboard, string userName, double value)
		{
			if (leaderboard != null)
				scores.RemoveAll(s => s.gameName == gameName && s.leaderboard == leaderboard && s.userName == userName);
			Score score = new Score(gameName, leaderboard, userName, value);
			scores.Add(score);
			return score;
		}

		internal static Score Last(string gameName)
		{
			return scores.LastOrDefault(s => s.gameName == gameName);
		}

		// Best first; equal scores in the order they were saved.
		internal static List<Score> Board(string gameName, string leaderboard)
		{
			return scores.Where(s => s.gameName == gameName && s.leaderboard == leaderboard).OrderByDescending(s => s.value).ToList();
		}

		internal static List<Score> OfUser(string userName, string leaderboard)
		{
			return scores.Where(s => s.userName == userName && s.leaderboard == leaderboard).ToList();
		}
	}

	public class Score
	{
		internal readonly string gameName;
		internal readonly string leaderboard;
		internal readonly string userName;
		internal readonly double value;
		internal readonly DateTime createdOn = DateTime.UtcNow;

		internal Score(string gameName, string leaderboard, string userName, double value)
		{
			this.gameName = gameName;
			this.leaderboard = leaderboard;
			this.userName = userName;
			this.value = value;
		}

		public double GetValue()
		{
			return value;
		}

		public DateTime GetCreatedOn()
		{
			return createdOn;
		}
	}

	public class Scores
	{
		private readonly string gameName;
		private readonly string userName;
		private readonly IList<Score> scoreList;

		internal Scores(Score score) : this(score.gameName, score.userName, new List<Score> { score })
		{
		}

		internal Scores(string gameName, string userName, IList<Score> scoreList)
		{
			this.gameName = gameName;
			this.userName = userName;
			this.scoreList = scoreList;
		}

		public string GetUserName()
		{
			return userName;
		}

		public string GetGameName()
		{
			return gameName;
		}

		public IList<Score> GetScoreList()
		{
			return scoreList;
		}
	}

	public class Rank
	{
		private readonly Score score;
		private readonly int rank;

		internal Rank(Score score, int rank)
		{
			this.score = score;
			this.rank = rank;
		}

		public string GetUserName()
		{
			return score.userName;
		}

		public int GetRank()
		{
			return rank;
		}

		public double GetValue()
		{
			return score.value;
		}

		public double GetScore()
		{
			return score.value;
		}

		public DateTime GetCreatedOn()
		{
			return score.createdOn;
		}
	}

	public class Game
	{
		private readonly string name;
		private readonly IList<Rank> rankList;

		internal Game(string name, IList<Rank> rankList)
		{
			this.name = name;
			this.rankList = rankList;
		}

		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// The real App42 Game returns the description stored for the game, but this stub returns
		/// an empty description for every game, whatever was set.
		/// </summary>
		public string GetDescription()
		{
			return "";
		}

		public IList<Rank> GetRankList()
		{
			return rankList;
		}
	}

	public class GameResponse
	{
		private readonly ArrayList gameList = new ArrayList();
		private readonly Scores lastScore;

		internal GameResponse(Game game, Scores lastScore)
		{
			gameList.Add(game);
			this.lastScore = lastScore;
		}

		public ArrayList GetGameList()
		{
			return gameList;
		}

		public Scores GetLastScore()
		{
			return lastScore;
		}
	}
}
