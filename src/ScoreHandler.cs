/*
 * Keeps the run's score in a static field shared across the game and refreshes the score, high
 * score and chick count texts every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreHandler : MonoBehaviour {

    public Text scoreText;
    public Text highScoreText;
    public Text ChickText;

    static int score; 
    static int highScore;
	public static BackgroundChanger BC;

	// Use this for initialization
	void Start () {

		// coinPick uses this reference, so Start must run before any coin is picked up.
		BC = GameObject.FindGameObjectWithTag("background").GetComponent<BackgroundChanger>();
        score = 0;
        highScore = PlayerPrefs.GetInt("HighScore");
    }
	
	// Update is called once per frame
	void Update () {
        scoreText.text = score.ToString();
        highScoreText.text = highScore.ToString();
        ChickText.text = PlayerPrefs.GetInt("chicks") + "";
    }

    public static void coinPick(){
        // Each coin is worth 5 points.
        score+= 5;
		BC.BackgroundRefresh ();
    }

    public static int GetScore(){
        return score;
    }
}
