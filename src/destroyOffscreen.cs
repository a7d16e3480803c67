using UnityEngine;

public class destroyOffscreen : MonoBehaviour {
//this script destroys the object when it goes off screen

public float offScreenX;


void Awake () {
	}
	
	// Use this for initialization
	void Start () {
	}
	
	void Update () {
		//if it goes past the point then bye bye: removes object
			if (transform.position.x < offScreenX){
				// Fires as soon as x drops below offScreenX.
				outOfBounds();
			}
		}
	
	// removes the object once it has gone off screen
	void outOfBounds(){
		Destroy (gameObject);
	}
}
