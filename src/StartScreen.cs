using UnityEngine;
using DG.Tweening;

/// <summary>
/// Start menu controller. It animates the title and buttons and opens or closes the how-to, loading
/// and store pages.
/// </summary>
public class StartScreen : MonoBehaviour 
{	
	[Header("Animating Objects")]
	public Transform titleScreen;

	[Header("Buttons")]
	public Transform runButton;
	public Transform howButton;
	public Transform settingsButton;

	public Transform leaderButton;
	public Transform achievementButton;
	public Transform storeButton;

	[Header("Pages")]
	public GameObject howtoPage;
	public GameObject loadingPage;
	public GameObject storePage;

	[Header("HighScore")]
	public UnityEngine.UI.Text textHighScore;
	AudioManager audioManager;

	float yakaPosition;

	void Start()
	{
		loadingPage.SetActive (false);

		DG.Tweening.DOTween.Init ();

		// Looked up by name. The scene must hold an object called "AudioManager" with an
		// AudioManager component, or the button handlers below fail.
		audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		// The how-to, loading and store pages always begin hidden, whatever their state in the
		// scene.
		hideHowto ();

		storePage.SetActive (false);

		// Make title screen animation
		titleScreen.DORotate (new Vector3 (0, 0, -5), 1f).SetEase(DG.Tweening.Ease.InOutBack).SetLoops(-1, DG.Tweening.LoopType.Yoyo);

		// Buttons
		runButton.DOScale(0, 1).From().SetEase(DG.Tweening.Ease.OutBack);
		// Buttons pop in one after another, 0.2 s apart: run at 0 s, how at 0.2, leaderboard at
		// 0.4, achievements at 0.6, store at 0.8. From() grows each one from scale 0 up to its
		// current scale.
		howButton.DOScale(0, 1).From().SetEase(DG.Tweening.Ease.OutBack).SetDelay(0.2f);
		leaderButton.DOScale(0, 1).From().SetEase(DG.Tweening.Ease.OutBack).SetDelay (0.4f);
		achievementButton.DOScale(0, 1).From ().SetEase(DG.Tweening.Ease.OutBack).SetDelay(0.6f);
		storeButton.DOScale(0, 1).From ().SetEase(DG.Tweening.Ease.OutBack).SetDelay(0.8f);

		// Play background music
		if (PlayerPrefs.HasKey("Music") && PlayerPrefs.GetString("Music").Equals("on"))
		{
			// Music plays only when the "Music" key exists and holds "on", so a player with no
			// saved setting hears none.
			audioManager.playMusic ();
		}

		// Display Highscore
		textHighScore.text = "Highscore : " + PlayerPrefs.GetInt("HighScore");

		// Google sign in
		LBManager.getInstance().signIn();

		// Facebook Start
		FBManager.getInstance();
	}
		
	/// <summary>
	/// Shows game instruction on how to play.
	/// </summary>
	public void showHowto()
	{		
		howtoPage.SetActive (true);

		// Grows from scale 0 every time the page opens.
		howtoPage.transform.DOScale (0, 0.5f).From ().SetEase (DG.Tweening.Ease.OutBack);

		audioManager.playSound ("ButtonClicked");
	}
		
	/// <summary>
	/// Hides the game instruction.
	/// </summary>
	public void hideHowto()
	{
		howtoPage.SetActive (false);
	}
		
    /// <summary>
    /// Moves to game scene.
    /// </summary>
    public void startRunning()
	{		
		// The loading page covers the menu during the scene change.
		loadingPage.SetActive (true);

		audioManager.playSound ("ButtonClicked");

		LBManager.getInstance ().AddAchievement ("ACHIEVEMENT_ID_PLACEHOLDER");

        // The name must match a scene included in the build.
        Application.LoadLevel("MainGameScene");
	}	
		
	/// <summary>
	/// Opens the store.
	/// </summary>
	public void openStore()
	{
		storePage.SetActive (true);

		audioManager.playSound("ButtonClicked");
	}
		
	/// <summary>
	/// Closes the store screen.
	/// </summary>
	public void closeStore()
	{
		storePage.SetActive (false);
	}

    /// <summary>
    /// Exit game.
    /// </summary>
    public void exitGame()
	{
        Application.Quit();
    }

	/// <summary>
	/// Shows the leaderboard.
	/// </summary>
	public void showLeaderboard()
	{
		LBManager.getInstance().showLeaderBoard();
	}

	/// <summary>
	/// Shows the achievements.
	/// </summary>
	public void showAchievements()
	{
		LBManager.getInstance().showAchievements();
	}
}
