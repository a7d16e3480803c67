/*
 * Spike hazard. Touching the player spawns a hit effect, calls YakaKill and plays a sound unless
 * muted. Touching an object tagged "trail" destroys both objects, spawns a break effect,
 * increments an achievement and plays a break sound unless muted.
 */
using UnityEngine;

public class SpikeCollision : MonoBehaviour {

    private YakaPlayer playerScript;

    public AudioClip hitSound;
    public AudioClip breakSound;
	public ParticleSystem spikeCollision1;
	public ParticleSystem spikeBreak;

	public void Start()
	{
		// The player is found by name once, so an object named YakaPlayer must exist when this
		// spike starts.
		playerScript = GameObject.Find("YakaPlayer").GetComponent<YakaPlayer>();
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		
		if (other.gameObject.tag == "YakaPlayer")
		{
            Debug.Log(this.name);
			Instantiate (spikeCollision1, other.transform.position, Quaternion.identity);
			playerScript.YakaKill();

            if(PlayerPrefs.GetString("SoundMute") != "mute")
                AudioSource.PlayClipAtPoint(hitSound, Camera.main.transform.position);
        }
		else if (other.gameObject.tag == "trail")
		{
			Destroy(gameObject);
			Destroy(other.gameObject);
			// Destroy is deferred to the end of the frame, so the trail's position can still be
			// read here.
			Instantiate (spikeBreak, other.transform.position, Quaternion.identity);
            LBManager.getInstance().IncrementAchievement("ACHIEVEMENT_ID_SPIKE_DESTROYER", 1);
            

            if(PlayerPrefs.GetString("SoundMute") != "mute")
                AudioSource.PlayClipAtPoint(breakSound, Camera.main.transform.position);
		}
    }
}
