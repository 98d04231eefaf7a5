// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): Activate makes it the Social
// platform; sign-in succeeds; reported scores and progress are kept to be read back and answered with
// success; the leaderboard and achievements screens are logged as shown.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform {

		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		public readonly List<string> shownScreens = new List<string>();
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			this.progress[achievementID] = progress;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			Show("achievements");
		}

		public void ShowLeaderboardUI()
		{
			Show("leaderboard");
		}

		void Show(string screen)
		{
			Debug.Log("Google Play " + screen + " shown");
			shownScreens.Add(screen);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesLocalUser : ILocalUser {

		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}
	}
}
