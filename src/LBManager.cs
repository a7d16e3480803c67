using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games: sign-in, the high score leaderboard and the achievements. Each outcome the
/// platform reports is logged.
/// </summary>
public class LBManager
{
	static LBManager instance;

	public static LBManager getInstance()
	{
		if (instance == null)
			instance = new LBManager();
		return instance;
	}

	public void signIn()
	{
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(status => Debug.Log("Google sign in: " + status));
	}

	public void postScores(int score)
	{
		PlayGamesPlatform.Instance.ReportScore(score, GPGSIDs.leaderboard_high_scores, success => Debug.Log("Score posted: " + success));
	}

	/// <summary>
	/// Unlocks the achievement.
	/// </summary>
	public void AddAchievement(string id)
	{
		PlayGamesPlatform.Instance.ReportProgress(id, 100.0, success => Debug.Log("Achievement unlocked: " + success));
	}

	public void IncrementAchievement(string id, int steps)
	{
		PlayGamesPlatform.Instance.IncrementAchievement(id, steps, success => Debug.Log("Achievement incremented: " + success));
	}

	public void showLeaderBoard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI();
	}

	public void showAchievements()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}
}
