/*
 * Coin pickup that despawns once the camera is more than 20 units ahead of it. On touching the
 * player it spawns one of two particle effects, adds to the score through ScoreHandler, destroys
 * itself and plays a pickup sound unless sound is muted.
 */
using UnityEngine;
using DG.Tweening;

public class Coin : MonoBehaviour {
    public AudioClip coinPickSound;
    public ParticleSystem coinPickup;
    public ParticleSystem coinPickup2;

    private int rand;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        if((Camera.main.transform.position.x - transform.position.x) > 20){
         Destroy(this.gameObject);
        }
        
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.tag == "YakaPlayer"){
            // Gives an integer from 0 to 9, so values 5–9 and 0–4 give each effect half the time.
            rand = Random.Range(0, 10); 
            if(rand >= 5){
                Instantiate (coinPickup, transform.position, Quaternion.identity);
            }
            else{
                Instantiate (coinPickup2, transform.position, Quaternion.identity);
            }   
			ScoreHandler.coinPick();
            Destroy (this.gameObject);

            if(PlayerPrefs.GetString("SoundMute") != "mute")
                AudioSource.PlayClipAtPoint(coinPickSound, Camera.main.transform.position);
        }
    }
}
