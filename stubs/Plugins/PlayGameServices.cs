// Stand-in for the Prime31 Play Games plug-in (PlayGameServices, GPGManager, GPGScore and its enums): scores come from <StubData>/leaderboards.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public enum GPGLeaderboardTimeScope
	{
		AllTime
	}

	public enum GPGToastPlacement
	{
		BottomCenter
	}

	/// <summary>
	/// One row of a leaderboard.
	/// </summary>
	public class GPGScore
	{
		public int rank;
		public string displayName;
		public long value;
	}

	/// <summary>
	/// The Play Games callbacks.
	/// </summary>
	public static class GPGManager
	{
		public static event Action<List<GPGScore>> loadScoresSucceededEvent;
		public static event Action<string, string> loadScoresFailedEvent;

		internal static void loadScoresSucceeded(List<GPGScore> scores)
		{
			if (loadScoresSucceededEvent != null) {
				loadScoresSucceededEvent(scores);
			}
		}

		internal static void loadScoresFailed(string leaderboardId, string error)
		{
			if (loadScoresFailedEvent != null) {
				loadScoresFailedEvent(leaderboardId, error);
			}
		}
	}

	/// <summary>
	/// Leaderboards and toasts.
	/// </summary>
	public static class PlayGameServices
	{
		public static void setToastSettings(GPGToastPlacement placement)
		{
		}

		/// <summary>
		/// Answers at once through GPGManager: the board's scores, or a failure for an unknown id.
		/// </summary>
		public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
		{
			string file = Path.Combine(StubSettings.StubData, "leaderboards.json");
			Dictionary<string, List<GPGScore>> boards = null;
			if (File.Exists(file)) {
				boards = JsonSerializer.Deserialize<Dictionary<string, List<GPGScore>>>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true });
			}
			List<GPGScore> scores;
			if (boards != null && boards.TryGetValue(leaderboardId, out scores)) {
				GPGManager.loadScoresSucceeded(scores);
			} else {
				GPGManager.loadScoresFailed(leaderboardId, "unknown leaderboard");
			}
		}
	}
}
