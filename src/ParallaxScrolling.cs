/*
 * Moves the layer by the camera's movement each frame, scaled by speedMultiplier. At 0.5, a camera
 * step of 2 moves the layer 1.
 */
using UnityEngine;

public class ParallaxScrolling : MonoBehaviour {

    public float speedMultiplier;
    public float speed;

    private Vector3 oldCameraPosition;

    // Use this for initialization
    void Start () {
        oldCameraPosition = Camera.main.transform.position;
    }

    // Update is called once per frame
    void Update () {
        // A zero deltaTime, as when time is stopped, would divide by zero. Skipping also keeps the
        // stored camera position, so the next frame catches up.
        if (Time.deltaTime > 0f) {
            Vector3 cameraVelocity = (Camera.main.transform.position - oldCameraPosition) / Time.deltaTime;
            oldCameraPosition = Camera.main.transform.position;
            transform.position += cameraVelocity * Time.deltaTime * speedMultiplier;
        }
    }
}
