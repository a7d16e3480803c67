using UnityEngine;

public class jumpButton : MonoBehaviour {

	public YakaPlayer yakaCode;
	public YakaAudio yakaAudio;

	/// <summary>
	/// Needs a collider on this object. "YakaPlayer" is looked up by name on each press.
	/// </summary>
	void OnMouseDown()
	{
		GameObject person = GameObject.Find("YakaPlayer");
		yakaCode = (YakaPlayer)person.GetComponent(typeof(YakaPlayer));
		yakaAudio = (YakaAudio)person.GetComponent(typeof(YakaAudio));
		yakaCode.YakaJump();
        yakaAudio.jumpSound();
    }

}
