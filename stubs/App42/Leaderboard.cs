// Stand-in for the App42 (Shephertz) backend SDK and server, in-process: the leaderboard's ranking
// rule used by the score board service (highest value first, earlier score first on a tie).
using System;
using System.Collections.Generic;
using com.shephertz.app42.paas.sdk.csharp;

namespace com.shephertz.app42.paas.sdk.csharp.leaderboard
{
	public static class Leaderboard
	{
		/// <summary>Every score of the game, best first.</summary>
		internal static List<StoredScore> Sorted(string gameName)
		{
			List<StoredScore> list = new List<StoredScore>();
			foreach (StoredScore s in App42Server.Scores) {
				if (s.GameName == gameName)
					list.Add(s);
			}
			list.Sort(Compare);
			return list;
		}

		/// <summary>The best score of each user of the game, best first.</summary>
		internal static List<StoredScore> BestPerUser(string gameName)
		{
			List<StoredScore> best = new List<StoredScore>();
			HashSet<string> seen = new HashSet<string>();
			foreach (StoredScore s in Sorted(gameName)) {
				if (seen.Add(s.UserName ?? ""))
					best.Add(s);
			}
			return best;
		}

		static int Compare(StoredScore a, StoredScore b)
		{
			int c = b.Value.CompareTo(a.Value);
			return c != 0 ? c : a.Order.CompareTo(b.Order);
		}
	}
}
