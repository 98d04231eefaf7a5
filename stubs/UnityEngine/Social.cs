// Stand-in for the Unity engine's Social API (not Unity): Social hands every call to its Active platform.
// With no platform activated, the default one has no service behind it and answers every call with false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ReportProgress(string achievementID, double progress, Action<bool> callback);

		void ShowAchievementsUI();

		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms.Impl
{
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) { callback(false); }

		public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }

		public void ShowAchievementsUI() { }

		public void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new SocialPlatforms.Impl.Local();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
