// Stand-in for the Google Play Games plugin: no real sign-in happens; signed out unless the setting
// SNIPER_PLAYGAMES_PLAYER ("id:display name") names the signed-in player or a test signs a user in.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		static string signedInName, signedInId;

		static PlayGamesPlatform()
		{
			string player = Environment.GetEnvironmentVariable("SNIPER_PLAYGAMES_PLAYER");
			if (player != null)
			{
				signedInId = player.Split(':')[0];
				signedInName = player.Substring(signedInId.Length).TrimStart(':');
			}
		}

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public static void SignInForTest(string displayName, string id)
		{
			signedInName = displayName;
			signedInId = id;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedInId != null; } }

		public void Authenticate(Action<bool> callback)
		{
			if (DebugLogEnabled)
				Debug.Log("PlayGames: Authenticate " + authenticated);
			callback(authenticated);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new IAchievement[0]);
		}

		public string GetUserDisplayName()
		{
			return signedInName;
		}

		public string GetUserId()
		{
			return signedInId;
		}

		public void SignOut()
		{
			signedInName = signedInId = null;
		}
	}
}
