/*
 * End-of-run screen. Start animates the UI pieces in and compares the run's score from
 * ScoreHandler with the saved high score. If the score is higher, it shows a wobbling high-score
 * badge, launches fireworks and saves the new record. It then shows and posts the CurrentScore
 * value from PlayerPrefs and increments an achievement, and shareScore passes that same value to
 * FBManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class EndGame : MonoBehaviour
{
    public Text scoreText;
	public Transform HighScore;
	public Transform Message;
	public Transform ScoreText;
	public Transform RunAgain;
	public Transform shareFB;

	[Header ("particles")]
    public ParticleSystem firework;

    // Use this for initialization
    void Start()
    {
        DOTween.Init(true, true, LogBehaviour.ErrorsOnly);
		HighScore.GetComponent<Image>().enabled = false;

		// From() makes each element grow from scale 0 to its set scale, and the rising delays
		// bring the elements in one after another.
		Message.DOScale (0f, 1f).From ().SetEase (Ease.OutBack).SetDelay(0f);
		ScoreText.DOScale (0f, 1f).From ().SetEase (Ease.OutBack).SetDelay(0.2f);
		RunAgain.DOScale (0f, 1f).From ().SetEase (Ease.OutBack).SetDelay(0.5f);
		shareFB.DOScale (0f, 1f).From ().SetEase (Ease.OutBack).SetDelay(0.75f);

        // This runs before the save below, so only a strictly higher score counts as a new record.
        if (ScoreHandler.GetScore() > PlayerPrefs.GetInt("HighScore"))
        {
            StartCoroutine(fireworks());
			HighScore.GetComponent<Image>().enabled = true;
            HighScore.DORotate(new Vector3(0f, 0f, -10f), 0.5f).SetEase(Ease.InOutBack).SetLoops(-1, LoopType.Yoyo);
			HighScore.DOScale(new Vector3(55f, 55f, 55f), 0.25f).SetEase(Ease.InOutBack).SetLoops(-1, LoopType.Yoyo);
            PlayerPrefs.SetInt("HighScore", ScoreHandler.GetScore());

		}

        scoreText.text = (PlayerPrefs.GetInt("CurrentScore")).ToString();
        LBManager.getInstance().postScores(PlayerPrefs.GetInt("CurrentScore"));
        LBManager.getInstance().IncrementAchievement("ACHIEVEMENT_ID_CAMALEON", 1);

    }

    /// <summary>
    /// Spawns a firework at the badge every half second, looping until the object is disabled or
    /// destroyed, which stops its coroutines.
    /// </summary>
    IEnumerator fireworks(){
        while(true){
            Instantiate(firework, HighScore.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            Debug.Log("fire");
        }
    }

    public void shareScore()
    {
        FBManager.getInstance().shareScore(PlayerPrefs.GetInt("CurrentScore", 0));
    }
}
