/*
 * While PlayerPrefs "can_destroy_spikes" is 1, moves this object to the world point under the
 * mouse or the first touch.
 */
using UnityEngine;

public class TouchTrail : MonoBehaviour {

	public GameObject FireBallPrefab;
	public GameObject YakaPlayer;

	public Camera mainCamera;
	public bool isMouseOkay = false;
	public bool isTouchOkay = true;

	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("can_destroy_spikes") == 1) {
			if (isMouseOkay) {
				if (Input.GetMouseButton (0)) {
                    transform.position = mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
				}
			}
			
			if (isTouchOkay) {
				// With touch enabled, mouse following is turned off for every later frame.
				isMouseOkay = false;
				// touch input
				if (Input.touchCount > 0) {
                    // The z value is the distance from the camera: 5 for touch here against 10 for
                    // mouse.
                    transform.position = mainCamera.ScreenToWorldPoint(new Vector3(Input.touches [0].position.x, Input.touches [0].position.y, 5));
				}
			}
		}
	}
}
