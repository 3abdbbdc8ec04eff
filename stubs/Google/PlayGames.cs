// Stand-in for the Google Play Games plugin (sign-in and leaderboards). There is no Google account
// here: sign-in is refused unless the host sets SignInSucceeds. Scores are kept per leaderboard id
// while signed in, and the leaderboard "UI" logs them.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames
{
    public sealed class PlayGamesLocalUser
    {
        public bool authenticated { get; internal set; }
    }

    public sealed class PlayGamesPlatform
    {
        static PlayGamesPlatform instance;

        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        /// <summary>
        /// For the host only: whether a sign-in succeeds.
        /// </summary>
        public static bool SignInSucceeds { get; set; }

        public static PlayGamesPlatform Instance
        {
            get { return instance ?? (instance = new PlayGamesPlatform()); }
        }

        public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            localUser.authenticated = SignInSucceeds;
            callback(SignInSucceeds);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards: " + (scores.Count == 0 ? "no scores" : string.Join(", ", scores.Select(score => score.Key + " = " + score.Value))));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                scores[board] = score;
            }
            callback(localUser.authenticated);
        }

        internal static void Reset()
        {
            instance = null;
            SignInSucceeds = false;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public sealed class PlayGamesClientConfiguration
    {
        public sealed class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}
