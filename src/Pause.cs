/*
 * Pauses and resumes by flipping Time.timeScale between 0 and 1, showing the pause menu and muting
 * AudioListener while paused.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject pauseMenu;

	void Start() {
		pauseMenu.SetActive(false);
	}

	public void ToggleGamePause()
	{
		if (Time.timeScale > 0)
		{
			Time.timeScale = 0;
            pauseMenu.SetActive(true);
            AudioListener.volume = 0;
		}
		else if (Time.timeScale == 0)
		{
			Time.timeScale = 1f;
			pauseMenu.SetActive(false);
			AudioListener.volume = 1f;
		}
	}

    public void LoadLevel(string level)
    {		
        Time.timeScale = 1f;
		pauseMenu.SetActive(false);
		AudioListener.volume = 1f;		
		// Time.timeScale and AudioListener.volume are global, so they are restored before the new
		// scene loads.
		Application.LoadLevel (level);
    }
}
