using UnityEngine;

/// <summary>
/// Plays the menu music and the menu's sounds on its AudioSource.
/// </summary>
public class AudioManager : MonoBehaviour {

	public AudioClip music;
	public AudioClip[] sounds;

	AudioSource source;

	void Awake () {
		source = GetComponent<AudioSource>();
	}

	public void playMusic () {
		source.clip = music;
		source.loop = true;
		source.Play();
	}

	/// <summary>
	/// Plays the clip of that name once, unless sound is muted.
	/// </summary>
	public void playSound (string name) {
		if (PlayerPrefs.GetString("SoundMute") == "mute")
			return;
		foreach (AudioClip clip in sounds)
			if (clip.name == name)
				source.PlayOneShot(clip);
	}
}
