/*
 * Lazily creates one shared instance whose constructor starts the Facebook SDK if it isn't
 * initialised yet. shareScore then posts the score as a link share and logs whether the result
 * carried an error.
 */
using System;
using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Facebook: started on first use, shares the player's score.
/// </summary>
public class FBManager
{
	static FBManager instance;

	public static FBManager getInstance()
	{
		if (instance == null)
			instance = new FBManager();
		return instance;
	}

	FBManager()
	{
		if (!FB.IsInitialized)
			FB.Init(() => Debug.Log("Facebook initialised"));
	}

	public void shareScore(int score)
	{
		FB.ShareLink(new Uri("https://play.google.com/store/apps"), "New score!", "I scored " + score + " points. Can you beat it?",
			result => Debug.Log(result.Error == null ? "Score shared" : "Share failed: " + result.Error));
	}
}
