/*
 * Plays the jump or boost clip as a one-shot on this object's AudioSource, at a random volume from
 * 0.3 to 0.6.
 */
using UnityEngine;
using UnityEngine.UI;

public class YakaAudio : MonoBehaviour {
public AudioClip yakaJump;
public AudioClip yakaNos;
AudioSource source;

void Awake() {
	source = GetComponent<AudioSource>();
}

public void jumpSound() {
	float vol = Random.Range(0.3f, 0.6f);
		source.PlayOneShot(yakaJump, vol);
	}

public void boostSound() {
	float vol = Random.Range(0.3f, 0.6f);
		source.PlayOneShot(yakaNos, vol);
	}

}
