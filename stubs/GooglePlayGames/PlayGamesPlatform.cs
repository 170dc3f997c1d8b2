// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi): no Play Games here.
// Sign-in succeeds; reported achievements and scores are kept so they can be read back.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        public static bool DebugLogEnabled;
        readonly LocalUser user = new LocalUser();

        /// <summary>Achievement id to progress, and leaderboard id to score, as reported.</summary>
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
        public ILocalUser localUser => user;

        /// <summary>
        /// The configuration is ignored here, where Play Games applies it to the client it builds.
        /// </summary>
        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// silent is ignored and sign-in always succeeds at once, while Play Games can fail and
        /// report false.
        /// </summary>
        public void Authenticate(Action<bool> callback, bool silent) => user.Authenticate(callback);
        public bool IsAuthenticated() => user.authenticated;
        public void SignOut() => user.authenticated = false;

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (user.authenticated) Achievements[achievementID] = progress;
            callback(user.authenticated);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (user.authenticated) Scores[board] = score;
            callback(user.authenticated);
        }

        public void ShowAchievementsUI() => Debug.Log("Play Games achievements shown");
        public void ShowLeaderboardUI() => Debug.Log("Play Games leaderboard shown");

        internal static void Reset() => instance = null;
    }

    class LocalUser : ILocalUser
    {
        public bool authenticated { get; set; }
        public string userName => authenticated ? "Player" : "";

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
