/*
 * Turns the first touch into player actions while the game is not paused. Began records the start
 * point. On Ended, a rightward horizontal move longer than minSwipeDistX boosts, a short move
 * jumps, and a long leftward swipe does nothing.
 */
using UnityEngine;

public class swipeManager : MonoBehaviour {
	
	public float minSwipeDistY;
	public float minSwipeDistX;
	private Vector2 startPos;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!ObjectManager.isPaused && Input.touchCount > 0) {
			Touch touch = Input.touches [0];
			// The player and the GameManager are looked up by name on each frame that has a touch.
			YakaPlayer yakaPlayer = (YakaPlayer)GameObject.Find ("YakaPlayer").GetComponent (typeof(YakaPlayer));
			GameAudio gameAudio = (GameAudio)GameObject.Find ("GameManager").GetComponent (typeof(GameAudio));

			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;

			case TouchPhase.Ended:
				// Only x counts. Start x 100 and end x 400 with minSwipeDistX 50 give 300, and
				// Sign gives +1, so the player boosts.
				float swipeDistHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (startPos.x, 0, 0)).magnitude;

				if (swipeDistHorizontal > minSwipeDistX) {
					float swipeValue = Mathf.Sign (touch.position.x - startPos.x);
					if (swipeValue > 0) {//Right swipe
						yakaPlayer.YakaBoost ();
						gameAudio.boostSound ();
					}
				} else {

					yakaPlayer.YakaJump ();
					gameAudio.jumpSound ();
				}
				break;
			}
		}
		}
}
