// Stand-in for the game services (achievements and leaderboards): keeps what is reported in memory.
using System;
using System.Collections.Generic;

namespace Services
{
	public static class GameServices
	{
		public static readonly Dictionary<string, float> Achievements = new Dictionary<string, float>();
		public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

		public static void ReportAchievement(string id, float percent)
		{
			float old;
			if (!Achievements.TryGetValue(id, out old) || percent > old) Achievements[id] = percent;
		}

		public static void ReportScore(string board, long score)
		{
			long old;
			if (!Scores.TryGetValue(board, out old) || score > old) Scores[board] = score;
		}

		public static void ShowLeaderboards()
		{
			Console.WriteLine("Leaderboards:");
			foreach (KeyValuePair<string, long> s in Scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
			Console.WriteLine("Achievements:");
			foreach (KeyValuePair<string, float> a in Achievements) Console.WriteLine("  " + a.Key + ": " + a.Value + "%");
		}
	}
}
