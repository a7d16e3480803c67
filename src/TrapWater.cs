/*
 * Water hazard: when the player enters its trigger, it spawns a splash effect at the water's
 * position, rotated 90 degrees about x. It then calls YakaKill with "water" and plays a splash
 * sound unless sound is muted.
 */
using UnityEngine;

public class TrapWater : MonoBehaviour {

	public AudioClip fallToWaterSound;
	public ParticleSystem waterParticle;
	YakaPlayer playerScript;
	// Use this for initialization
	void Start () {

		playerScript = GameObject.Find("YakaPlayer").GetComponent<YakaPlayer>();
    }

    void Update() {
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "YakaPlayer") {

            Instantiate(waterParticle, transform.position, Quaternion.Euler(90, 0, 0));
            waterParticle.Play();
			playerScript.YakaKill("water");
        	if(PlayerPrefs.GetString("SoundMute") != "mute")
        		AudioSource.PlayClipAtPoint (fallToWaterSound, Camera.main.transform.position);
        }
    }
}
