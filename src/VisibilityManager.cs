using UnityEngine;

public class VisibilityManager : MonoBehaviour {
	
	private Canvas objRenderer;

	// Use this for initialization
	void Start () {
		objRenderer = GetComponent<Canvas>();
	}
	
	// Update is called once per frame
	void Update () {
		// The canvas shows only while ObjectManager.isPaused is true. It is checked every frame.
		if (ObjectManager.isPaused) {
			objRenderer.enabled = true;
		} 
		else {
			objRenderer.enabled = false;
		}
	}
}
