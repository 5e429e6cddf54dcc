// Stand-in for Unity's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms.ILocalUser):
// sign-in, score reports and the leaderboard screen. Sign-in is refused unless a test has set the
// internal acceptsSignIn switch; calls are logged and recorded for tests.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		internal struct ScoreReport
		{
			public long score;
			public string board;
			public bool success;
		}

		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = acceptsSignIn;
				Debug.Log(authenticated ? "Social: signed in" : "Social: sign-in refused");
				if (callback != null) callback(authenticated);
			}
		}

		static readonly LocalUser user = new LocalUser();

		/// <summary>Test switch, reachable only from the Tests assembly: when true, Authenticate signs in.</summary>
		internal static bool acceptsSignIn;

		/// <summary>Every ReportScore call, in order, with its answer.</summary>
		internal static readonly List<ScoreReport> reportedScores = new List<ScoreReport>();

		/// <summary>How many times the leaderboard screen was asked for.</summary>
		internal static int leaderboardUIShown;

		public static ILocalUser localUser { get { return user; } }

		/// <summary>Posts a score to a board; it succeeds only when signed in and the board id is set.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool success = user.authenticated && !string.IsNullOrEmpty(board);
			reportedScores.Add(new ScoreReport { score = score, board = board, success = success });
			Debug.Log("Social: score " + score + " to board '" + board + "' " + (success ? "reported" : "not reported"));
			if (callback != null) callback(success);
		}

		public static void ShowLeaderboardUI()
		{
			leaderboardUIShown++;
			Debug.Log(user.authenticated ? "Social: leaderboard shown" : "Social: leaderboard asked for while signed out");
		}

		/// <summary>For tests: signs out, refuses sign-in again and forgets what was recorded.</summary>
		internal static void Reset()
		{
			acceptsSignIn = false;
			user.authenticated = false;
			reportedScores.Clear();
			leaderboardUIShown = 0;
		}
	}
}
