using UnityEngine;

public class circleRotate : MonoBehaviour {

	public float speed = 1.0f;
	
	
	// Update is called once per frame
	void Update () {
		// The speed is in degrees per frame, so the spin rate follows the frame rate.
		transform.Rotate(new Vector3(0, 0, 1) * speed);
	}
}
