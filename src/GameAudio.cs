/*
 * Plays jump and boost sounds through this object's AudioSource and copies the game's pause flag
 * onto the global audio listener.
 */
using UnityEngine;
public class GameAudio : MonoBehaviour {
	public AudioClip BackGroundMusic;
	public AudioClip StartAudio;
    public AudioClip crashAudio;
	public AudioClip yakaJump;
	public AudioClip yakaNos;

    public static float musicVolume;
    public static float sfxVolume;

    private AudioSource BackSource;
    private AudioSource source;


    void Start () {
        source = GetComponent<AudioSource>();
        // The shared volume settings go back to these defaults each time this component starts.
        musicVolume = 0.5f;
        sfxVolume = 0.8f;
    }

    void Update(){
        // Pausing AudioListener halts all game audio, not just this source.
        if(ObjectManager.isPaused){
            AudioListener.pause = true;
        }
        else{
            AudioListener.pause = false;
        }
    }

    public void jumpSound(){
		// A random volume between 0.3 and 0.6 makes repeated jumps sound less uniform.
		float vol = Random.Range(0.3f, 0.6f);
        source.PlayOneShot(yakaJump, vol);
    }
    public void boostSound(){
		float vol = Random.Range (0.3f, 0.6f);
        source.PlayOneShot(yakaNos, vol);
    }
}
public class AudioHandler : MonoBehaviour {

}
