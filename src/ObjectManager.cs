/*
 * Runs the title screen and the Escape-key pause through two static flags that other scripts read.
 * isPaused decides whether VisibilityManager's canvas shows and whether swipeManager takes
 * touches. isStart decides the ground speed in screenAnimation and whether a spawner starts
 * spawning. While isStart is true, Update keeps the YAKA renderer visible. runPressed leaves the
 * title state by tweening the menus away and clearing isStart.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ObjectManager : MonoBehaviour {

	public static bool isPaused;
    public static bool isStart = true;

	[Header("Game Objects")]
	public GameObject YAKA;
	
	[Header("Game Objects on Canvas")]
	public Transform titleScreen;
	public Transform pauseMenu;
	public Transform settingsMenu;
	public Transform dancingYaka;
	
	[Header("Animation Values")]
	public float titleStartX;
	
	Vector2 titlePosition;
	Vector2 runButtonPosition;
	Vector2 howButtonPosition;
	Vector2 settingsPosition;
	
	Renderer yakaRenderer;

	// Use this for initialization
	void Start () {
		isPaused = false;
        isStart = true;//assume game is at Start menu state by default
		yakaRenderer = YAKA.GetComponent<Renderer>();
		DOTween.Init(recycleAllTweeners: true, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
		
		titlePosition = titleScreen.position;
		settingsPosition = settingsMenu.position;

        // The title bobs 15 units up and back forever, because -1 loops with Yoyo reverse on each
        // pass.
        titleScreen.DOMoveY(titlePosition.y + 15, 0.5f, false).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update () {

		if (isStart) {
			yakaRenderer.enabled = true;
		} 
		else {
			yakaRenderer.enabled = false;
		}
			
		// Escape toggles both Time.timeScale and isPaused together, so they stay in step.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (isPaused) {
				Time.timeScale = 1;
				isPaused = false;
			} 
			else {
				Time.timeScale = 0;
				isPaused = true;
			}
		}
	}
	
	public void runPressed() {
		titleScreen.DOMoveY(-500, 0.5f, false).SetEase(Ease.InBack);
		titleScreen.GetComponent<Image>().enabled = false;
		settingsMenu.DOMoveX(settingsPosition.x - 300, 0.5f, false).SetEase(Ease.InBack);
		// Once isStart is false, the next Update hides the YAKA renderer.
		isStart = false;
	}
}
