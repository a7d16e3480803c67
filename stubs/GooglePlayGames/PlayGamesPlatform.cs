// Plain stand-in for the Google Play Games service (a sign-in service), not the real plug-in: the
// local player's sign-in always succeeds; before it every call is refused. It keeps each
// leaderboard's best score and each achievement's progress in memory and prints a line for each call.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum SignInStatus { Success, Canceled }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        bool signedIn;

        public static void Activate() => Instance = Instance ?? new PlayGamesPlatform();

        public void Authenticate(Action<SignInStatus> callback)
        {
            signedIn = true;
            Debug.Log("Google Play: signed in as the local player");
            callback(SignInStatus.Success);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Google Play: score " + score + " to " + board);
            if (signedIn) scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
            callback(signedIn);
        }

        /// <summary>Progress is a percentage; 100 unlocks.</summary>
        public void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            Debug.Log("Google Play: progress " + progress + " of " + achievement);
            if (signedIn) achievements[achievement] = Math.Max(progress, achievements.GetValueOrDefault(achievement));
            callback(signedIn);
        }

        public void IncrementAchievement(string achievement, int steps, Action<bool> callback)
        {
            Debug.Log("Google Play: " + steps + " steps of " + achievement);
            if (signedIn) achievements[achievement] = achievements.GetValueOrDefault(achievement) + steps;
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            if (!signedIn) Debug.Log("Google Play: not signed in");
            foreach (var score in scores) Debug.Log("Google Play leaderboard " + score.Key + ": best " + score.Value);
        }

        public void ShowAchievementsUI()
        {
            if (!signedIn) Debug.Log("Google Play: not signed in");
            foreach (var achievement in achievements) Debug.Log("Google Play achievement " + achievement.Key + ": " + achievement.Value);
        }
    }
}
