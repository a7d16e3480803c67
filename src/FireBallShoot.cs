/*
 * Moves the object by speed along its local right axis every frame, so a negative speed sends it
 * left. It destroys itself on touching a FireBallDestroyer.
 */
using UnityEngine;

public class FireBallShoot : MonoBehaviour {
    public float speed = -0.01f;
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * speed, Space.Self);
	}
    void OnTriggerEnter2D(Collider2D other){
        if (other.gameObject.tag == "FireBallDestroyer"){
            Destroy(this.gameObject);
            Debug.Log("Fireball Destroyed!");
        }
    }
}
