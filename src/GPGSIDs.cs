/*
 * Holds the string identifier for the high-score leaderboard.
 */
using UnityEngine;

public static class GPGSIDs
{
	public const string leaderboard_high_scores = "LEADERBOARD_ID_PLACEHOLDER"; 
}
