// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: games and their score
// boards kept in memory, ranked highest value first. Results arrive on a later frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using com.shephertz.app42.paas.sdk.csharp.leaderboard;

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	/// <summary>A game as the server answered it, with the scores the request asked for.</summary>
	public class Game : App42Response
	{
		string name;
		List<Score> scoreList = new List<Score>();

		internal Game(string name, List<Score> scores)
		{
			this.name = name;
			scoreList.AddRange(scores);
		}

		public string GetName() { return name; }
		public IList<Score> GetScoreList() { return scoreList; }

		/// <summary>One score of one user. GetRank is set (1-based) only by the ranking requests,
		/// null otherwise. Scores here carry no JSON documents, so GetJsonDocList is empty.</summary>
		public class Score
		{
			string userName;
			double value;
			string scoreId;
			string rank;
			List<Storage.JSONDocument> jsonDocList = new List<Storage.JSONDocument>();

			internal Score(StoredScore s, string rank)
			{
				userName = s.UserName;
				value = s.Value;
				scoreId = s.Id;
				this.rank = rank;
			}

			public string GetUserName() { return userName; }
			public double GetValue() { return value; }
			public string GetScoreId() { return scoreId; }
			public string GetRank() { return rank; }
			public IList<Storage.JSONDocument> GetJsonDocList() { return jsonDocList; }
		}
	}

	public class ScoreBoardService
	{
		internal ScoreBoardService() {}

		/// <summary>Adds a new score (a user may have several); answers a Game with that score.</summary>
		public void SaveUserScore(string gameName, string userName, double score, App42CallBack cb)
		{
			App42Server.Use();
			StoredScore s = new StoredScore {
				Id = App42Server.NewId(), GameName = gameName, UserName = userName, Value = score,
				Order = App42Server.NextOrder()
			};
			App42Server.Scores.Add(s);
			App42Server.Succeed(cb, new Game(gameName, new List<Game.Score> { new Game.Score(s, null) }));
		}

		/// <summary>Every score of the user in that game, highest first; none: 3010.</summary>
		public void GetScoresByUser(string gameName, string userName, App42CallBack cb)
		{
			App42Server.Use();
			List<Game.Score> scores = new List<Game.Score>();
			foreach (StoredScore s in Leaderboard.Sorted(gameName)) {
				if (s.UserName == userName)
					scores.Add(new Game.Score(s, null));
			}
			if (scores.Count == 0) {
				App42Server.Fail(cb, NoScore("No scores found for user '" + userName + "' in game '" + gameName + "'."));
				return;
			}
			App42Server.Succeed(cb, new Game(gameName, scores));
		}

		/// <summary>Sets the value of the score with that id; unknown id: 3010.</summary>
		public void EditScoreValueById(string scoreId, double score, App42CallBack cb)
		{
			App42Server.Use();
			StoredScore found = null;
			foreach (StoredScore s in App42Server.Scores) {
				if (s.Id == scoreId)
					found = s;
			}
			if (found == null) {
				App42Server.Fail(cb, NoScore("Score with the id '" + scoreId + "' does not exist."));
				return;
			}
			found.Value = score;
			App42Server.Succeed(cb, new Game(found.GameName, new List<Game.Score> { new Game.Score(found, null) }));
		}

		/// <summary>The best score of each user, highest first, at most max of them, ranked 1..n.
		/// A game without scores answers an empty list.</summary>
		public void GetTopNRankers(string gameName, int max, App42CallBack cb)
		{
			App42Server.Use();
			List<StoredScore> ranked = Leaderboard.BestPerUser(gameName);
			List<Game.Score> scores = new List<Game.Score>();
			for (int i = 0; i < ranked.Count && i < max; i++)
				scores.Add(new Game.Score(ranked[i], (i + 1).ToString(CultureInfo.InvariantCulture)));
			App42Server.Succeed(cb, new Game(gameName, scores));
		}

		/// <summary>The user's best score with its 1-based rank among the users' best scores; none: 3010.</summary>
		public void GetUserRanking(string gameName, string userName, App42CallBack cb)
		{
			App42Server.Use();
			List<StoredScore> ranked = Leaderboard.BestPerUser(gameName);
			for (int i = 0; i < ranked.Count; i++) {
				if (ranked[i].UserName == userName) {
					Game.Score s = new Game.Score(ranked[i], (i + 1).ToString(CultureInfo.InvariantCulture));
					App42Server.Succeed(cb, new Game(gameName, new List<Game.Score> { s }));
					return;
				}
			}
			App42Server.Fail(cb, NoScore("No scores found for user '" + userName + "' in game '" + gameName + "'."));
		}

		static App42Exception NoScore(string details)
		{
			return App42Exception.Fault(404, 3010, "Not Found", details);
		}
	}

	public class GameService
	{
		internal GameService() {}

		/// <summary>Registers a game name; a taken name fails with 4002.</summary>
		public void CreateGame(string name, string description, App42CallBack cb)
		{
			App42Server.Use();
			name = name ?? "";
			if (App42Server.Games.ContainsKey(name)) {
				App42Server.Fail(cb, App42Exception.Fault(400, 4002, "Bad Request",
					"The request parameters are invalid. Game with the name '" + name + "' already exists."));
				return;
			}
			App42Server.Games[name] = description;
			App42Server.Succeed(cb, new Game(name, new List<Game.Score>()));
		}
	}
}
