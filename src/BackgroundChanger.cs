using UnityEngine;

/// <summary>
/// Shows the background for the current score: each sprite lasts pointsPerBackground points, and the
/// list starts over after the last.
/// </summary>
public class BackgroundChanger : MonoBehaviour {

	public Sprite[] backgrounds;
	public int pointsPerBackground = 50;

	public void BackgroundRefresh () {
		int step = ScoreHandler.GetScore() / pointsPerBackground;
		GetComponent<SpriteRenderer>().sprite = backgrounds[step % backgrounds.Length];
	}
}
