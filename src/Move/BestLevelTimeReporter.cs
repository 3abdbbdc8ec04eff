using GooglePlayGames;
using UnityEngine;

namespace Move
{
	/// <summary>
	/// Each ten levels share a leaderboard, which gets the sum of their best times once all ten have one.
	/// </summary>
	public static class BestLevelTimeReporter
	{
		const int LevelsPerLeaderboard = 10;

		static readonly string[] Leaderboards =
		{
			GPGSIds.leaderboard_level_110,
			GPGSIds.leaderboard_level_1020,
			GPGSIds.leaderboard_level_2030
		};

		public static void ReportScore(int levelNumber)
		{
			// The tutorial, level 0, has no leaderboard.
			if (levelNumber < 1)
			{
				return;
			}

			var group = (levelNumber - 1) / LevelsPerLeaderboard;
			long totalMillis = 0;

			for (var number = group * LevelsPerLeaderboard + 1; number <= (group + 1) * LevelsPerLeaderboard; number++)
			{
				var bestTimeMillis = PrefsManager.GetLevelBestTimeMillis(number);
				if (bestTimeMillis < 0)
				{
					return;
				}

				totalMillis += bestTimeMillis;
			}

			var leaderboard = Leaderboards[group];
			PlayGamesPlatform.Instance.ReportScore(totalMillis, leaderboard, isReported =>
				Debug.Log(string.Format("Score {0} reported to {1}: {2}", totalMillis, leaderboard, isReported)));
		}
	}
}
